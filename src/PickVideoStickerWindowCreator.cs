/*
 * Factory that returns a new PickVideoStickerWindow for the given sticker, exposed through its
 * window interface.
 */
using Capture;

namespace CytaRo
{
    public class PickVideoStickerWindowCreator : IPickVideoStickerWindowCreator
    {
        public IPickVideoStickerWindow Create(IPickVideoSticker sticker)
        {
            return new PickVideoStickerWindow(sticker);
        }
    }
}
