/*
 * Shows the state of an improved item inside a templated WPF control: it puts a progress item into
 * the template's progress control and fills the template's hint control with a message, a header,
 * an icon template and retry button visibility, all worked out from the item's state and errors.
 * Setting ImprovedItem rebuilds a MultiBinding onto a private Dummy property, so a change in any
 * bound state, progress or error runs Update. OnApplyTemplate finds the named template parts,
 * wires their clicks and runs a first Update. Until the parts exist and ImprovedItem is set, the
 * update steps do nothing.
 */
using TormeraBase.Progress;
using CytaRo.Common;
using CytaRo.Converters;
using ImproveFiles;
using ImproveFiles.AI;
using ImproveFiles.AudioImprover;
using ImproveFiles.Preview;
using ImproveFiles.VideoImprover;
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CytaRo;

public class ImprovedItemStateControl : Control {
	public ImprovedItemStateControl() {
	}

	public event EventHandler MainButtonClick;

	/// <summary>
	/// The change callback rebuilds the Dummy binding so it watches the new item's properties.
	/// </summary>
	public static readonly DependencyProperty ImprovedItemProperty = DependencyProperty.Register("ImprovedItem", typeof(ImprovedItemBase), typeof(ImprovedItemStateControl), new PropertyMetadata((PropertyChangedCallback)((d, _) => {
		(d as ImprovedItemStateControl)?.OnImprovedItemChanged();
	})));
	public ImprovedItemBase ImprovedItem {
		get => (ImprovedItemBase)GetValue(ImprovedItemProperty);
		set => SetValue(ImprovedItemProperty, value);
	}

	#region *** improvedItem ***
	void OnImprovedItemChanged() {
		InitializeDummyHelper();
	}
	#endregion

	public static readonly DependencyProperty ProgressProperty = DependencyProperty.Register("Progress", typeof(ProgressItem), typeof(ImprovedItemStateControl));
	public ProgressItem Progress {
		get => (ProgressItem)GetValue(ProgressProperty);
		set => SetValue(ProgressProperty, value);
	}

	public static readonly DependencyProperty ErrorProperty = DependencyProperty.Register("Error", typeof(Exception), typeof(ImprovedItemStateControl));
	public Exception Error {
		get => (Exception)GetValue(ErrorProperty);
		set => SetValue(ErrorProperty, value);
	}

	public static readonly DependencyProperty MainButtonStyleProperty = DependencyProperty.Register("MainButtonStyle", typeof(Style), typeof(ImprovedItemStateControl));
	public Style MainButtonStyle {
		get => (Style)GetValue(MainButtonStyleProperty);
		set => SetValue(MainButtonStyleProperty, value);
	}

	/// <summary>
	/// The value of Dummy is never read; it exists so that its change callback can run Update
	/// whenever the MultiBinding re-evaluates.
	/// </summary>
	private static readonly DependencyProperty dummyProperty = DependencyProperty.Register("Dummy", typeof(object), typeof(ImprovedItemStateControl), new PropertyMetadata((PropertyChangedCallback)((d, _) => {
		(d as ImprovedItemStateControl)?.Update();
	})));
	private object Dummy { get => GetValue(dummyProperty); set => SetValue(dummyProperty, value); }

	#region *** Dummy ***
	/// <summary>
	/// Watches the item's State and Error, this control's Progress, Progress.State and Error, and
	/// for plugin items the plugin and the state of its install progress. SetBinding on the same
	/// property replaces the binding made for the previous item.
	/// </summary>
	private void InitializeDummyHelper() {
		var item = ImprovedItem;
		var multiBinding = new MultiBinding() { Converter = new DummyConverter() };
		multiBinding.Bindings.Add(new Binding("State") { Source = item });
		multiBinding.Bindings.Add(new Binding("Progress") { Source = this });
		multiBinding.Bindings.Add(new Binding("Progress.State") { Source = this });
		multiBinding.Bindings.Add(new Binding("Error") { Source = this });
		multiBinding.Bindings.Add(new Binding("Error") { Source = item });
		if (item is PluginImprovedItem) {
			multiBinding.Bindings.Add(new Binding(nameof(PluginImprovedItem.Plugin)) { Source = item });
			multiBinding.Bindings.Add(new Binding($"{nameof(PluginImprovedItem.Plugin)}.{nameof(PluginVm.InstallProgress)}.{nameof(ProgressItem.State)}") { Source = item });
		}
		this.SetBinding(dummyProperty, multiBinding);
	}

	class DummyConverter : OneWayMultiConverter {
		public DummyConverter() {
		}

		public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
			// A new object is returned on each evaluation, so Dummy always gets a value that
			// differs by reference and its change callback fires; the input values are ignored.
			return new();
		}
	}
	#endregion

	public static readonly DependencyProperty HintControlStyleProperty = DependencyProperty.Register("HintControlStyle", typeof(Style), typeof(ImprovedItemStateControl));
	public Style HintControlStyle {
		get => (Style)GetValue(HintControlStyleProperty);
		set => SetValue(HintControlStyleProperty, value);
	}

	#region *** Initialization stuff ***
	HintControl hintControl;
	JobProgressControl progressControl;
	/// <summary>
	/// Each template part is optional. A part that is not found leaves its field null, and the
	/// matching update step then returns early.
	/// </summary>
	public override void OnApplyTemplate() {
		base.OnApplyTemplate();

		if (Template.FindName("HintControl", this) is HintControl hintControl) {
			this.hintControl = hintControl;
			hintControl.ButtonClick += (_, _) => OnHintControlClick();
		}

		if (Template.FindName("MainButton", this) is Button mainButton) {
			mainButton.Click += (_, _) => OnMainButtonClick();
		}

		if (Template.FindName("ProgressControl", this) is JobProgressControl progressControl) {
			this.progressControl = progressControl;
		}

		Update();
	}

	private void OnHintControlClick() {
		ImprovedItem.Retry();
	}

	private void OnMainButtonClick() {
		MainButtonClick?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// Guards against re-entry: an Update requested while one is already running is dropped, not
	/// nested.
	/// </summary>
	private bool isUpdating = false;

	private void Update() {
		if (isUpdating)
			return;

		isUpdating = true;
		try {
			OnUpdate();
		} finally {
			// Reset in finally so an exception in OnUpdate does not block every later update.
			isUpdating = false;
		}
	}

	private void OnUpdate() {
		UpdateProgress();
		UpdateError();
	}

	private void UpdateProgress() {
		if (progressControl == null || ImprovedItem == null)
			return;

		// A Progress set on this control takes precedence over the item's own progress.
		progressControl.ProgressItem = Progress ?? ImprovedItem.Progress;
	}

	private void UpdateError() {
		if (hintControl == null || ImprovedItem == null)
			return;

		#region Content
		// This control's own Error wins over any state-based message. The early return leaves
		// HeaderTemplate and IsButtonVisible as the previous update set them.
		if (Error != null) {
			hintControl.Content = Error.Message;
			hintControl.Header = "ImproveVideo_ImprovedItem_Error_Header".GetResource(null);
			return;
		}

		var state = ImprovedItem.State;
		// States not listed, and parent business objects of other types for
		// InsufficientPerformance, give a null message, which clears the hint content.
		var message = state switch {
			ImprovedItemBase.States.MissingPreview => GUIUtils.GetStringResource("ImproveVideo_ImprovedItem_MissingPreview"),
			ImprovedItemBase.States.AlreadyExists or ImprovedItemBase.States.Error or ImprovedItemBase.States.Skipped => ImprovedItem.Error?.Message,
			ImprovedItemBase.States.InsufficientPerformance =>
				ImprovedItem.Owner.Bs.ParentBs switch {
					VideoParamsEditorBs a => a.GetMessageForPerformanceInsufficient(),
					AudioParamsEditorBs a => a.GetMessageForPerformanceInsufficient(),
					_ => null,
				},
			ImprovedItemBase.States.NotImplemented => "Still in progress",
			_ => null,
		};
		hintControl.Content = message;
		#endregion

		#region Header
		// The error icon template is used only for Skipped and InsufficientPerformance; every
		// other state clears it.
		hintControl.HeaderTemplate = state switch {
			ImprovedItemBase.States.Skipped or ImprovedItemBase.States.InsufficientPerformance => "Template_ErrorIcon".GetResource<DataTemplate>(null),
			_ => null,
			};

		var header = state switch {
			ImprovedItemBase.States.Error => "ImproveVideo_ImprovedItem_Error_Header".GetResource(null),
			ImprovedItemBase.States.NotImplemented => "Not Implemented",
			_ => null,
		};
		hintControl.Header = header;
		#endregion

		#region RetryButton
		// Retry shows only for the Error state when the item's error is an
		// ImproverRuntimeException with CanRetry set; an Error state holding any other exception
		// type keeps the button hidden.
		hintControl.IsButtonVisible = state == ImprovedItemBase.States.Error && ImprovedItem.Error is ImproverRuntimeException e && e.CanRetry;
		#endregion
	}
	#endregion
}

/// <summary>
/// Cloud preview items are matched by the first arm, before the plugin arm, so they give null even
/// if they are also plugin items.
/// </summary>
public class GetPluginForImprovedItemStateControl : Converters.OneWayConverter<ImprovedItemBase> {
	protected override object Convert(ImprovedItemBase improvedItem, object parameter) {
		return improvedItem switch {
			ImproveFiles.VideoImprover.Cloud.CloudPreviewItem => null,
			PluginImprovedItem a => a.Plugin,
			_ => null,
		};
	}
}
