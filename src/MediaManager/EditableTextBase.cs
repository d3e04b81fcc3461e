/*
 * Base control for an editable text field whose Text is bound either to an editable property
 * looked up by PropertyType in the DataContext's display data or, for plain display data, straight
 * to a display field. A DataContext or PropertyType change rebinds EditableProperty, whose change
 * callback then rebinds IsModified and Text; subclasses adjust each Text binding through
 * OnInitializeTextBinding. Work requested while the control is invisible is only flagged and
 * replayed once it becomes visible. For multi-value properties it mirrors the values, tracks
 * whether more than one exists and keeps GrayedText in step through PropertyChanged.
 */
using CytaRo.ItemDisplay;
using SolneTor;
using ManagedInterfaces.EditableItems;
using MediaManager.ItemDisplay;
using MediaManager.ViewModel;
using BelsaTra.Utils;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CytaRo.MediaManager
{
    public abstract class EditableTextBase : Control
    {
        /// <summary>
        /// Set when UpdateEditableProperty or CreateTextBinding is called while invisible;
        /// OnIsVisibleChanged clears each flag and runs the deferred call.
        /// </summary>
        private bool updateEditablePropertyWhenVisible;
        private bool createTextBindingWhenVisible;

        /// <summary>
        /// Filled from a multi-value property's values when one is assigned; it is not cleared when
        /// a single-value property replaces it.
        /// </summary>
        public ObservableList<object> MultiItemValues { get; } = new ObservableList<object>();


        public EditableTextBase()
        {
            DataContextChanged += (s, e) => UpdateEditableProperty();
            Loaded += (s, e) => OnLoaded();
            Unloaded += (s, e) => OnUnloaded();
            IsVisibleChanged += (s, e) => OnIsVisibleChanged();
        }

        /// <summary>
        /// Re-read on every access; null when the DataContext is not an IItemDisplayDataProvider,
        /// which leaves UpdateEditableProperty with nothing to bind.
        /// </summary>
        public ItemDisplayData? ItemDisplayData => (DataContext as IItemDisplayDataProvider)?.getDisplayItem();

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(EditableTextBase),
                new FrameworkPropertyMetadata(default(string?), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));


        public string GrayedText
        {
            get { return (string)GetValue(GrayedTextProperty); }
            set { SetValue(GrayedTextProperty, value); }
        }
        public static readonly DependencyProperty GrayedTextProperty =
            DependencyProperty.Register("GrayedText", typeof(string), typeof(EditableTextBase));

        public IEditableProperty? EditableProperty
        {
            get { return (IEditableProperty?)GetValue(EditablePropertyProperty); }
            set { SetValue(EditablePropertyProperty, value); }
        }
        public static readonly DependencyProperty EditablePropertyProperty =
            DependencyProperty.Register("EditableProperty", typeof(IEditableProperty), typeof(EditableTextBase),
                new PropertyMetadata(default(IEditableProperty?), (d, e) => (d as EditableTextBase)!.OnEditablePropertyChanged(e)));

        /// <summary>
        /// Runs whenever the bound EditableProperty changes, including to null after ClearBinding;
        /// the old multi property is unsubscribed before the new one is hooked, so the control
        /// stops listening to the old one.
        /// </summary>
        private void OnEditablePropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is IMultiEditableProperty oldMulti)
            {
                oldMulti.PropertyChanged -= EditableProperty_PropertyChanged;
                InvalidateProperty(GrayedTextProperty);
            }

            if (e.NewValue is IMultiEditableProperty newMulti)
            {
                MultiItemValues.SetAll(newMulti.MultiItemValues);
                newMulti.PropertyChanged += EditableProperty_PropertyChanged;
                UpdateGrayedText(newMulti.MultiValueText);
            }

            // Computed before CreateTextBinding so the binding choice sees the current count: 3
            // values give true, while 1 value or a non-multi property gives false, since a null
            // count compares as false.
            HasMultiValues = (EditableProperty as IMultiEditableProperty)?.MultiItemValues.Count > 1;
            // Only a non-null property gets new IsModified and Text bindings; for null the earlier
            // bindings are not touched here.
            if (e.NewValue is IEditableProperty newEProp)
            {
                SetBinding(IsModifiedProperty, new Binding("IsModified") { Source = newEProp });
                CreateTextBinding();
            }
        }

        public bool DisplayMultiValues
        {
            get { return (bool)GetValue(DisplayMultiValuesProperty); }
            set { SetValue(DisplayMultiValuesProperty, value); }
        }
        public static readonly DependencyProperty DisplayMultiValuesProperty =
            DependencyProperty.Register("DisplayMultiValues", typeof(bool), typeof(EditableTextBase));

        public bool HasMultiValues
        {
            get { return (bool)GetValue(HasMultiValuesProperty); }
            set { SetValue(HasMultiValuesProperty, value); }
        }
        public static readonly DependencyProperty HasMultiValuesProperty =
            DependencyProperty.Register("HasMultiValues", typeof(bool), typeof(EditableTextBase));

        public MoColumns PropertyType
        {
            get { return (MoColumns)GetValue(PropertyTypeProperty); }
            set { SetValue(PropertyTypeProperty, value); }
        }
        /// <summary>
        /// A change re-runs UpdateEditableProperty; None makes it return before clearing anything,
        /// so the existing bindings stay.
        /// </summary>
        public static readonly DependencyProperty PropertyTypeProperty =
            DependencyProperty.Register("PropertyType", typeof(MoColumns), typeof(EditableTextBase),
                new PropertyMetadata(MoColumns.None, (d, e) => (d as EditableTextBase).UpdateEditableProperty()));

        public bool IsModified
        {
            get { return (bool)GetValue(IsModifiedProperty); }
            set { SetValue(IsModifiedProperty, value); }
        }
        public static readonly DependencyProperty IsModifiedProperty =
            DependencyProperty.Register("IsModified", typeof(bool), typeof(EditableTextBase));

        public object Icon
        {
            get { return GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(object), typeof(EditableTextBase));

        public IValueConverter ValueConverter
        {
            get { return (IValueConverter)GetValue(ValueConverterProperty); }
            set { SetValue(ValueConverterProperty, value); }
        }
        /// <summary>
        /// A new converter rebuilds the Text binding, because a binding cannot be changed once it
        /// is in use.
        /// </summary>
        public static readonly DependencyProperty ValueConverterProperty =
            DependencyProperty.Register("ValueConverter", typeof(IValueConverter), typeof(EditableTextBase),
                new PropertyMetadata(default(IValueConverter?), (d, e) => (d as EditableTextBase)?.CreateTextBinding()));

        /// <summary>
        /// Rebinds from scratch: both bindings are cleared first, then EditableProperty is bound to
        /// the column's same-named property on the editable data or, for other display data, Text
        /// is bound directly to the mapped field.
        /// </summary>
        private void UpdateEditableProperty()
        {
            if (!IsVisible)
            {
                updateEditablePropertyWhenVisible = true;
                return;
            }
            var propertyType = PropertyType;
            if (propertyType == MoColumns.None)
                return;
            BindingOperations.ClearBinding(this, TextProperty);
            BindingOperations.ClearBinding(this, EditablePropertyProperty);

            // The general ItemDisplayData case must stay after the two specific ones, which it
            // would otherwise subsume; a null value falls to default and leaves both bindings
            // cleared.
            switch (ItemDisplayData)
            {
                case OtherFileItemDisplayData rData:
                    // The enum name is the binding path, so every column used here needs a
                    // property of the same name on EditableData.
                    SetBinding(EditablePropertyProperty, new Binding(propertyType.ToString()) { Source = rData.OtherFileVm.EditableData });
                    break;
                case MoItemDisplayData moData:
                    SetBinding(EditablePropertyProperty, new Binding(propertyType.ToString()) { Source = moData.EditableData });
                    break;
                case ItemDisplayData iData:
                    // Columns without a mapping get no Text binding and keep the cleared value.
                    if (MapPropertyTypeToItemDisplayData(propertyType) is { } bindingPath)
                    {
                        var b = new Binding(bindingPath) { Source = iData };
                        OnInitializeTextBinding(b);
                        SetBinding(TextProperty, b);
                    }
                    break;
                default:
                    break;
            }

            if (EditableProperty is { })
            {
                CreateTextBinding();
            }
        }

        /// <summary>
        /// Performer and TormeraArtist both map to Artist.
        /// </summary>
        private string? MapPropertyTypeToItemDisplayData(MoColumns moColumn) => moColumn switch
        {
            MoColumns.Genre => nameof(OtherFileItemDisplayData.Genre),
            MoColumns.Performer => nameof(OtherFileItemDisplayData.Artist),
            MoColumns.AlbumArtist => nameof(OtherFileItemDisplayData.AlbumArtist),
            MoColumns.Album => nameof(OtherFileItemDisplayData.Album),
            MoColumns.Name => nameof(OtherFileItemDisplayData.Title),
            MoColumns.Filename => nameof(OtherFileItemDisplayData.FileName),
            MoColumns.TrackNumber => nameof(OtherFileItemDisplayData.TrackNumber),
            MoColumns.Year => nameof(OtherFileItemDisplayData.Year),
            MoColumns.Comment => nameof(OtherFileItemDisplayData.Description),
            MoColumns.Cover => nameof(OtherFileItemDisplayData.PrimaryPicture),
            MoColumns.TormeraArtist => nameof(OtherFileItemDisplayData.Artist),
            _ => null
        };

        /// <summary>
        /// Multi-value display binds one-way to MultiItemValues through
        /// MultiEditablePropertyTextConverter; otherwise Text edits Value two-way through
        /// ValueConverter.
        /// </summary>
        protected void CreateTextBinding()
        {
            if (!IsVisible)
            {
                createTextBindingWhenVisible = true;
                return;
            }
            Binding binding;
            if (HasMultiValues && DisplayMultiValues)
            {
                binding = new Binding(nameof(IMultiEditableProperty.MultiItemValues)) { Source = EditableProperty, Converter = new MultiEditablePropertyTextConverter(), Mode = BindingMode.OneWay };
            }
            else
            {
                binding = new Binding("Value") { Source = EditableProperty, Converter = ValueConverter, Mode = BindingMode.TwoWay };
            }
            // The subclass hook runs before SetBinding because a binding cannot be changed once it
            // is in use.
            OnInitializeTextBinding(binding);
            SetBinding(TextProperty, binding);
        }

        /// <summary>
        /// Does nothing by default; it is called for every Text binding, including the direct
        /// display-data binding.
        /// </summary>
        protected virtual void OnInitializeTextBinding(Binding binding) { }

        private void EditableProperty_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Only MultiValueText changes matter; other notifications are ignored.
            if (e.PropertyName == "MultiValueText")
            {
                if (sender is IMultiEditableProperty eProp)
                {
                    UpdateGrayedText(eProp.MultiValueText);
                }
            }
        }

        /// <summary>
        /// The work goes through UIDispatcher; SetCurrentValue changes the value without replacing
        /// a binding or local value, while InvalidateProperty re-evaluates it from its sources, so
        /// null or empty text restores the base GrayedText.
        /// </summary>
        private void UpdateGrayedText(string text)
        {
            UIDispatcher.BeginInvokeIfNecessary_NoLog(() =>
                {
                    if (!string.IsNullOrEmpty(text))
                    {
                        SetCurrentValue(GrayedTextProperty, text);
                    }
                    else
                    {
                        InvalidateProperty(GrayedTextProperty);
                    }
                });
        }

        /// <summary>
        /// Hooks the current multi property again after a reload, without subscribing twice.
        /// </summary>
        private void OnLoaded()
        {
            if (EditableProperty is IMultiEditableProperty eProp)
            {
                eProp.PropertyChanged -= EditableProperty_PropertyChanged;
                eProp.PropertyChanged += EditableProperty_PropertyChanged;
                UpdateGrayedText(eProp.MultiValueText);
            }
        }

        /// <summary>
        /// Detaching stops the property's event from calling into an unloaded control and holding a
        /// reference to it; GrayedText is reset here, and OnLoaded restores both.
        /// </summary>
        private void OnUnloaded()
        {
            if (EditableProperty is IMultiEditableProperty eProp)
            {
                eProp.PropertyChanged -= EditableProperty_PropertyChanged;
                InvalidateProperty(GrayedTextProperty);
            }
        }

        /// <summary>
        /// Becoming hidden does nothing; on showing, the pending rebind runs before the pending
        /// text binding, so if both flags were set, the text binding the rebind built is built once
        /// more.
        /// </summary>
        private void OnIsVisibleChanged()
        {
            if (!IsVisible)
            {
                return;
            }
            if (updateEditablePropertyWhenVisible)
            {
                updateEditablePropertyWhenVisible = false;
                UpdateEditableProperty();
            }
            if (createTextBindingWhenVisible)
            {
                createTextBindingWhenVisible = false;
                CreateTextBinding();
            }
        }

    }
}
