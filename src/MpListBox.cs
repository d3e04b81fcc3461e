/*
 * A ListBox that selects items on mouse up and exposes itself and an edit-item feature through
 * InplaceEditManager.ListBoxWithEditableItems.
 */
using System.Windows;
using System.Windows.Controls;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo
{
    class MpListBox:
        WPFListBox, InplaceEditManager.ListBoxWithEditableItems
    {
        protected InplaceEditManager.ListBoxEditItemFeature listBoxEditItemFeature = null;

        public MpListBox()
            :base()
        {
            base.SelectItemsOnMouseUp = true;
        }
                
        ListBox InplaceEditManager.ListBoxWithEditableItems.getListBox()
        {
            return this;
        }

        InplaceEditManager.ListBoxEditItemFeature InplaceEditManager.ListBoxWithEditableItems.getListBoxEditItemFeature()
        {
            return ListBoxEditItemFeature;
        }

        public InplaceEditManager.ListBoxEditItemFeature ListBoxEditItemFeature
        {
            get
            {
                // The feature is created on first access and reused afterwards, so the interface
                // method and the property always return the same instance.
                if( null == listBoxEditItemFeature )
                {
                    listBoxEditItemFeature = new InplaceEditManager.ListBoxEditItemFeature(this, false );
                }

                return listBoxEditItemFeature;
            }
        }

        /// <summary>
        /// An empty virtual hook that subclasses can override.
        /// </summary>
        public virtual void OnMoMouseDoubleClick(MoListBoxItem sender)
        {
        }
    }
}
