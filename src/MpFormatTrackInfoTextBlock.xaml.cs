/*
 * A TextBlock that shows an MpTrackInfo as a sequence of styled spans. Assigning DataModel
 * triggers OnDataModelChanged, which rebuilds all Inlines from the new value through DrawItem.
 * Each portion of MpTrackInfoList becomes a Span holding one Run, and its TextTypeStyle chooses a
 * style resource key. Only a change of the DataModel property redraws the text; changes inside the
 * same object don't.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MOP;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo
{
    /// <summary>
    /// class to format MpTrackInfo for TextBlock
    /// </summary>
    public class MpFormatTrackInfoTextBlock
            : System.Windows.Controls.TextBlock
    {
        public MpFormatTrackInfoTextBlock()
            : base()
        {
        }

        public MpTrackInfo DataModel
        {
            get { return GetValue(DataModelProperty) as MpTrackInfo; }
            set { SetValue(DataModelProperty, value); }
        }


        public static readonly DependencyProperty DataModelProperty =
                DependencyProperty.Register("DataModel", typeof(MpTrackInfo), typeof(MpFormatTrackInfoTextBlock),
                new FrameworkPropertyMetadata(null, OnDataModelChanged));

        private static void OnDataModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MpFormatTrackInfoTextBlock item = d as MpFormatTrackInfoTextBlock;
            MpTrackInfo dataModel = e.NewValue as MpTrackInfo;

            item.AttachToDataModel(dataModel);
        }

        private void AttachToDataModel(MpTrackInfo dataModel)
        {
            DrawItem(dataModel);
        }

        private void DrawItem(MpTrackInfo item)
        {
            using (new HpcHelperNET("MpFormatTrackInfoTextBlock.DrawItem"))
            {
                // Inlines are cleared first, so a null model or a null list leaves the block empty
                // instead of showing the previous track's text.
                Inlines.Clear();

                if (item == null || item.MpTrackInfoList == null)
                    return;

                foreach (var portion in item.MpTrackInfoList)
                {
                    Span hStyledTxt = new Span();
                    hStyledTxt.Inlines.Add(new Run(portion.Text));

                    // SetResourceReference looks the key up dynamically, so a later change to that
                    // resource restyles the span. Two text types share the secondary-text key, and
                    // any type not listed gets no span style and inherits the TextBlock's look.
                    if( portion.TextTypeStyle ==  MpFormatTrackInfo.MpTextTypeStyle.SecondaryText_NotUrgent )
                    {
                        hStyledTxt.SetResourceReference(ContentControl.StyleProperty, "Style_Span_MiniplayerItemSecondaryText_ForListViewItems");
                    }
                    if (portion.TextTypeStyle == MpFormatTrackInfo.MpTextTypeStyle.Suffix_DR_Auto_Skip)
                    {
                        hStyledTxt.SetResourceReference(ContentControl.StyleProperty, "Style_Span_MiniplayerItemSecondaryText_ForListViewItems");
                    }
                    if (portion.TextTypeStyle == MpFormatTrackInfo.MpTextTypeStyle.Suffix_CollapsedPL )
                    {
                        hStyledTxt.SetResourceReference(ContentControl.StyleProperty, "Style_Span_MiniplayerItemSuffixText_ForListViewItems");
                    }

                    Inlines.Add(hStyledTxt);
                }
            }

        }


    }
}
