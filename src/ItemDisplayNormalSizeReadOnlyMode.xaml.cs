/*
 * Defines four read-only item display variants (file or stream, each with or without lyrics), a
 * read-only container view, and a content control that picks one variant for the current display
 * item. Each variant loads its XAML inside a trace scope and, whenever its visual parent changes,
 * calls the name-scope merge helper before the base handling. The content control hooks
 * ItemDisplayContentChanged to UpdateView while it is loaded, so a change of the displayed item
 * leads to a fresh view selection. The selection rests on two flags of the current item,
 * DisplayAsFile and HasLyrics.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using MOP;
using ManagedInterfaces;
using BindableObject = ManagedInterfaces.BindableObject;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.RSControls;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using SolneTor;
using Binding = System.Windows.Data.Binding;

namespace CytaRo
{
    public partial class ItemDisplayNormalSize_ReadOnlyMode_DisplayAsFile_WithLyrics {
        public ItemDisplayNormalSize_ReadOnlyMode_DisplayAsFile_WithLyrics()
        {
            // The trace scope opens before InitializeComponent and is disposed when the using
            // block exits, even on an exception, so the traced span covers just the XAML load; the
            // label comes from typeof(...).Name, so renaming the class renames the trace.
            using (new ScopedTraceNET(typeof(ItemDisplayNormalSize_ReadOnlyMode_DisplayAsFile_WithLyrics).Name + ".InitializeComponent")) {
                InitializeComponent();
            }
        }

        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            // The merge runs on each parent change and before the base override, so its effect is
            // in place by the time base processing runs.
            NameScopeHelper.MergeNameScopeWithParent(this);
            base.OnVisualParentChanged(oldParent);
        }
    }

    public partial class ItemDisplayNormalSize_ReadOnlyMode_DisplayAsFile_NoLyrics {
        public ItemDisplayNormalSize_ReadOnlyMode_DisplayAsFile_NoLyrics()
        {
            using (new ScopedTraceNET(typeof(ItemDisplayNormalSize_ReadOnlyMode_DisplayAsFile_NoLyrics).Name + ".InitializeComponent")) {
                InitializeComponent();
            }
        }

        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            NameScopeHelper.MergeNameScopeWithParent(this);
            base.OnVisualParentChanged(oldParent);
        }
    }

    public partial class ItemDisplayNormalSize_ReadOnlyMode_DisplayAsStream_WithLyrics {
        public ItemDisplayNormalSize_ReadOnlyMode_DisplayAsStream_WithLyrics()
        {
            using (new ScopedTraceNET(typeof(ItemDisplayNormalSize_ReadOnlyMode_DisplayAsStream_WithLyrics).Name + ".InitializeComponent")) {
                InitializeComponent();
            }
        }

        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            NameScopeHelper.MergeNameScopeWithParent(this);
            base.OnVisualParentChanged(oldParent);
        }
    }

    public partial class ItemDisplayNormalSize_ReadOnlyMode_DisplayAsStream_NoLyrics {
        public ItemDisplayNormalSize_ReadOnlyMode_DisplayAsStream_NoLyrics()
        {
            using (new ScopedTraceNET(typeof(ItemDisplayNormalSize_ReadOnlyMode_DisplayAsStream_NoLyrics).Name + ".InitializeComponent")) {
                InitializeComponent();
            }
        }

        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            NameScopeHelper.MergeNameScopeWithParent(this);
            base.OnVisualParentChanged(oldParent);
        }
    }

    public partial class ItemDisplayNormalSize_ReadOnlyMode : ItemDisplay_Base {
        public ItemDisplayNormalSize_ReadOnlyMode()
        {
            // This label is a literal string, unlike the variants, so renaming the class leaves
            // the trace label unchanged.
            using (new ScopedTraceNET("ItemDisplayNormalSize_ReadOnlyMode.InitializeComponent")) {
                InitializeComponent();
            }
        }
    }

    public class ItemDisplayNormalSize_ReadOnlyMode_ContentControl : AbstractDynamicContentControl
    {
        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The handler is removed again on unload; an event handler keeps a reference to this
            // control, so without the matching removal the singleton would hold detached controls
            // and each load would add one more handler.
            GlobalItemDisplayDataModel.Instance.ItemDisplayContentChanged += UpdateView;
            base.OnLoaded(sender, e);
        }
        protected override void OnUnloaded(object sender, RoutedEventArgs e)
        {
            GlobalItemDisplayDataModel.Instance.ItemDisplayContentChanged -= UpdateView;
            base.OnUnloaded(sender, e);
        }

        /// <summary>
        /// The two flags select one of four views, e.g. DisplayAsFile false and HasLyrics true
        /// gives the stream-with-lyrics view. CurrentDisplayItem is read with no null check, so it
        /// must be set whenever a view is selected.
        /// </summary>
        protected override UIElement SelectView()
        {
            bool displayAsFile = GlobalItemDisplayDataModel.Instance.CurrentDisplayItem.DisplayAsFile;
            bool hasLyrics = GlobalItemDisplayDataModel.Instance.CurrentDisplayItem.HasLyrics;
            if (displayAsFile) {
                if (hasLyrics) {
                    return CreateView(
                        typeof(ItemDisplayNormalSize_ReadOnlyMode_DisplayAsFile_WithLyrics));
                }
                else {
                    return CreateView(
                        typeof(ItemDisplayNormalSize_ReadOnlyMode_DisplayAsFile_NoLyrics));
                }
            }
            else {
                if (hasLyrics) {
                    return CreateView(
                        typeof(ItemDisplayNormalSize_ReadOnlyMode_DisplayAsStream_WithLyrics));
                }
                else {
                    return CreateView(
                        typeof(ItemDisplayNormalSize_ReadOnlyMode_DisplayAsStream_NoLyrics));
                }
            }
        }


    }

}
