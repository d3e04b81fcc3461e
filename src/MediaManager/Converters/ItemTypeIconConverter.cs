/*
 * A one-way converter that returns the object assigned to the property matching an ItemTypes
 * value, so each item type's icon is supplied where the converter is declared. Properties that are
 * not set, and item types without a case, give null.
 */
using System;
using CytaRo.Converters;
using MediaManager.Model;

namespace CytaRo.MediaManager.Converters
{
    public class ItemTypeIconConverter : OneWayConverter<ItemTypes>
    {
        public object AudioFile { get; set; }

        public object VideoFile { get; set; }
        public object AudioLink { get; set; }

        public object VideoLink { get; set; }
        public object LongStream { get; set; }

        protected override object Convert(ItemTypes value, object parameter)
        {
            switch (value)
            {
                case ItemTypes.AudioFile:
                    return AudioFile;
                case ItemTypes.VideoFile:
                    return VideoFile;
                case ItemTypes.AudioLink:
                    return AudioLink;
                case ItemTypes.VideoLink:
                    return VideoLink;
                // LongStreamLink maps to the LongStream property, whose name differs from the enum
                // member.
                case ItemTypes.LongStreamLink:
                    return LongStream;
                default:
                    return null;
            }
        }
    }
}
