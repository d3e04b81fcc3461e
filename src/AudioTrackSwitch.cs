/*
 * Lets the user pick or delete one of a video's audio streams from a popup list, and reports each
 * choice as an event. After the template is applied, the control hooks the template parts named
 * AudioTracksPopup and AudioTracksListBox. Picking a list item while the popup is open closes the
 * popup and raises AudioTrackSelected. Running DeleteCommand closes the popup and raises
 * AudioTrackDeleted. Closing the popup clears the list selection, so picking the same track again
 * later still counts as a change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using TormeraBase.FFMpeg;
using GalaSoft.MvvmLight.Command;

namespace CytaRo;

public class AudioTrackSwitch : HeaderedContentControl
{
    public static readonly DependencyProperty VideoInfoProperty = DependencyProperty.Register(nameof(VideoInfo), typeof(VideoFileInfo), typeof(AudioTrackSwitch));
    /// <summary>
    /// CanDelete defaults to true when nothing sets it.
    /// </summary>
    public static readonly DependencyProperty CanDeleteProperty = DependencyProperty.Register(nameof(CanDelete), typeof(bool), typeof(AudioTrackSwitch), new PropertyMetadata(true));

    /// <summary>
    /// Both parts stay null until OnApplyTemplate finds them by name in the template.
    /// </summary>
    private Popup              audioTracksPopup;
    private ListBox            audioTracksListBox;

    public AudioTrackSwitch()
    {
        // The command parameter is the audio stream of the row being deleted, and it is passed
        // straight into the event args.
        DeleteCommand = new RelayCommand<VideoFileInfo.AudioStream>(OnDelete);
    }

    public VideoFileInfo VideoInfo
    {
        get => (VideoFileInfo)GetValue(VideoInfoProperty);
        set => SetValue(VideoInfoProperty, value);
    }

    public bool CanDelete
    {
        get => (bool)GetValue(CanDeleteProperty);
        set => SetValue(CanDeleteProperty, value);
    }

    public ICommand DeleteCommand { get; }

    public event AudioTrackEventHandler AudioTrackDeleted;
    public event AudioTrackEventHandler AudioTrackSelected;

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        if (Template.FindName("AudioTracksPopup", this) is not null and Popup popup)
        {
            audioTracksPopup = popup;
            audioTracksPopup.Closed += AudioTracksPopup_Closed;
        }
        if (Template.FindName("AudioTracksListBox", this) is not null and ListBox audioListBox)
        {
            audioTracksListBox = audioListBox;
            audioTracksListBox.SelectionChanged += AudioTracksListBox_SelectionChanged;
        }
    }

    private void OnDelete(VideoFileInfo.AudioStream audioStream)
    {
        audioTracksPopup.IsOpen = false;
        AudioTrackDeleted?.Invoke(this, new AudioTrackEventArgs(audioStream));
    }

    private void AudioTracksListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // The IsOpen check ignores selection changes made while the popup is closed, including the
        // reset to null done in AudioTracksPopup_Closed.
        if (audioTracksPopup.IsOpen && audioTracksListBox.SelectedItem is VideoFileInfo.AudioStream audioStream)
        {
            audioTracksPopup.IsOpen = false;
            AudioTrackSelected?.Invoke(this, new AudioTrackEventArgs(audioStream));
        }
    }

    private void AudioTracksPopup_Closed(object sender, EventArgs e)
    {
        // Clearing the selection here fires SelectionChanged again, but the handler ignores it
        // because the popup is already closed and the item is null.
        audioTracksListBox.SelectedItem = null;
    }
}

public class AudioTrackEventArgs : EventArgs
{
    public AudioTrackEventArgs(VideoFileInfo.AudioStream audioStream)
    {
        AudioStream = audioStream;
    }

    public VideoFileInfo.AudioStream AudioStream { get; }
}
