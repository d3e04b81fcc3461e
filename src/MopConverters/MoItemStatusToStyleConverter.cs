/*
 * Picks one of four Style properties, set from outside, from a three-value multi-binding of wished
 * state, quality type and item action. Quality IQ_New takes precedence and gives Reviewed.
 * Otherwise WriteToAudio gives Recording, and only after that does the wished state decide.
 * Missing or mistyped inputs and states not listed yield null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using MOP;

namespace CytaRo.MopConverters
{
    public class MoItemStatusToStyleConverter : IMultiValueConverter
    {
        //WishListItem status style
        public Style Recording
        {
           get; set;
        }
        public Style WishedButIdle
        {
            get; set;
        }
        public Style WishedButWaiting
        {
            get; set;
        }
        public Style Reviewed
        {
            get;
            set;
        }

        /// <summary>
        /// The binding needs at least three values, with QualityTypes at index 1 and ItemActions at
        /// index 2; index 0 is checked only when both earlier rules fail.
        /// </summary>
        public object Convert (object[] value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value.Length < 3 ||
                !(value[1] is QualityTypes) ||
                !(value[2] is ItemActions))
            return null;

            QualityTypes qType = (QualityTypes)value[1];
            ItemActions ItemAction = (ItemActions)value[2];

            if (qType == QualityTypes.IQ_New)
                return Reviewed;
            else if (ItemAction == ItemActions.WriteToAudio)
                return Recording;
            else
            {
                // The wished state is checked only here, so a null or mistyped state still yields
                // Reviewed or Recording when those earlier rules match.
                if (value[0] == null || !(value[0] is WishedItemState))
                return null;

                switch ((WishedItemState)value[0])
                {
                    // All eleven of these states share the WishedButIdle style.
                    case WishedItemState.WasWished:
                    case WishedItemState.WasWishedButFaded:
                    case WishedItemState.EnqueueButNoUsed:
                    case WishedItemState.WishedButLostConnection:
                    case WishedItemState.WishedButQueueFull:
                    case WishedItemState.WishedButSourceItemQueueFull:
                    case WishedItemState.WishedButOtherLoadingProblem:
                    case WishedItemState.WishedButIdleProductionMode:
                    case WishedItemState.WishedButUnformedProductionNotes:
                    case WishedItemState.WishedButAlreadyInLibrary:
                    case WishedItemState.WishedButWishlistModeOff:
                        {
                            return WishedButIdle;
                        }

                    case WishedItemState.WereSourceItemAndRecording:
                        {
                            return Recording;
                        }

                    // WasTheBest reuses the same Reviewed style that IQ_New quality gives above.
                    case WishedItemState.WasTheBest:
                        {
                            return Reviewed;
                        }

                    case WishedItemState.WasBestButNotTheFirst:
                        {
                            return WishedButWaiting;
                        }
                }
            }
            // Any wished state absent from the switch reaches this null, as does an unset style
            // property returned above.
            return null;
        }

        public object[] ConvertBack (object value, System.Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("MoItemStatusToStyleConverter convert back Not supported!");
        }
    }
}
