/*
 * Backs the custom fading page with six fading settings, each split into an on/off flag and a
 * numeric value, all exposed as ResettableValue wrappers for binding. OnLoadSettings reads every
 * setting from PostProcessingConfig.Instance, dividing stored integers by the multiplier, and
 * hands each wrapper a callback. Each callback writes its change straight back to the same config
 * member, multiplying and truncating value settings to int. The settings cover complete,
 * incomplete and unknown-precision tracks, each at the beginning and the end. All properties stay
 * null until OnLoadSettings has run, and each call replaces them with new wrappers.
 */
using ManagedConfig;

namespace CytaRo.Options;

public class Popup_CustomFadingVm : PageBaseVm
{
    /// <summary>
    /// Scale between the stored integer and the shown double: a stored 2500 displays as 2.5, and an
    /// entered 2.5 is stored as 2500.
    /// </summary>
    readonly double multiplier = 1000d;

    public ResettableValue<bool> IsCompleteSongsFadeBeginningEnabled { get; private set; }
    public ResettableValue<double> CompleteSongsFadeBeginningValue { get; private set; }

    public ResettableValue<bool> IsCompleteSongsFadeEndEnabled { get; private set; }
    public ResettableValue<double> CompleteSongsFadeEndValue { get; private set; }

    public ResettableValue<bool> IsIncompleteSongsFadeBeginningEnabled { get; private set; }
    public ResettableValue<double> IncompleteSongsFadeBeginningValue { get; private set; }

    public ResettableValue<bool> IsIncompleteSongsFadeEndEnabled { get; private set; }
    public ResettableValue<double> IncompleteSongsFadeEndValue { get; private set; }

    public ResettableValue<bool> IsUnknownPrecisionSongsFadeBeginningEnabled { get; private set; }
    public ResettableValue<double> UnknownPrecisionSongsFadeBeginningValue { get; private set; }

    public ResettableValue<bool> IsUnknownPrecisionSongsFadeEndEnabled { get; private set; }
    public ResettableValue<double> UnknownPrecisionSongsFadeEndValue { get; private set; }

    /// <summary>
    /// Every wrapper gets a fixed second argument, true for flags and 5 for values, and a lambda
    /// that forwards to the matching Changed method below.
    /// </summary>
    public override void OnLoadSettings()
    {
        IsCompleteSongsFadeBeginningEnabled = new ResettableValue<bool>(
            PostProcessingConfig.Instance.FadingOnCompleteTrackBordersBegin, true, (obj) => { IsCompleteSongsFadeBeginningEnabledChanged(obj); });
        CompleteSongsFadeBeginningValue = new ResettableValue<double>(
            PostProcessingConfig.Instance.FadingOnCompleteTrackBordersBeginValue / multiplier, 5, (obj) => { CompleteSongsFadeBeginningValueChanged(obj); });

        IsCompleteSongsFadeEndEnabled = new ResettableValue<bool>(
            PostProcessingConfig.Instance.FadingOnCompleteTrackBordersEnd, true, (obj) => { IsCompleteSongsFadeEndEnabledChanged(obj); });
        CompleteSongsFadeEndValue = new ResettableValue<double>(
            PostProcessingConfig.Instance.FadingOnCompleteTrackBordersEndValue / multiplier, 5, (obj) => { CompleteSongsFadeEndValueChanged(obj); });

        IsIncompleteSongsFadeBeginningEnabled = new ResettableValue<bool>(
            PostProcessingConfig.Instance.FadingOnIncompleteTrackBordersBegin, true, (obj) => { IsIncompleteSongsFadeBeginningEnabledChanged(obj); });
        IncompleteSongsFadeBeginningValue = new ResettableValue<double>(
            PostProcessingConfig.Instance.FadingOnIncompleteTrackBordersBeginValue / multiplier, 5, (obj) => { IncompleteSongsFadeBeginningValueChanged(obj); });

        IsIncompleteSongsFadeEndEnabled = new ResettableValue<bool>(
            PostProcessingConfig.Instance.FadingOnIncompleteTrackBordersEnd, true, (obj) => { IsIncompleteSongsFadeEndEnabledChanged(obj); });
        IncompleteSongsFadeEndValue = new ResettableValue<double>(
            PostProcessingConfig.Instance.FadingOnIncompleteTrackBordersEndValue / multiplier, 5, (obj) => { IncompleteSongsFadeEndValueChanged(obj); });

        // The unknown-precision pairs read and write the AtSilencePoints config members, unlike
        // the other four pairs, which use the Borders members.
        IsUnknownPrecisionSongsFadeBeginningEnabled = new ResettableValue<bool>(
            PostProcessingConfig.Instance.FadingOnUnknownTrackAtSilencePointsBegin, true, (obj) => { IsUnknownPrecisionSongsFadeBeginningEnabledChanged(obj); });
        UnknownPrecisionSongsFadeBeginningValue = new ResettableValue<double>(
            PostProcessingConfig.Instance.FadingOnUnknownTrackAtSilencePointsBeginValue / multiplier, 5, (obj) => { UnknownPrecisionSongsFadeBeginningValueChanged(obj); });

        IsUnknownPrecisionSongsFadeEndEnabled = new ResettableValue<bool>(
            PostProcessingConfig.Instance.FadingOnUnknownTrackAtSilencePointsEnd, true, (obj) => { IsUnknownPrecisionSongsFadeEndEnabledChanged(obj); });
        UnknownPrecisionSongsFadeEndValue = new ResettableValue<double>(
            PostProcessingConfig.Instance.FadingOnUnknownTrackAtSilencePointsEndValue / multiplier, 5, (obj) => { UnknownPrecisionSongsFadeEndValueChanged(obj); });
    }

    void IsCompleteSongsFadeBeginningEnabledChanged(bool obj)
    {
        PostProcessingConfig.Instance.FadingOnCompleteTrackBordersBegin = obj;
    }
    void CompleteSongsFadeBeginningValueChanged(double obj)
    {
        // The int cast truncates toward zero, so precision finer than 1/1000 is lost: 1.2345
        // becomes about 1234.5 and is stored as 1234, which reloads as 1.234.
        PostProcessingConfig.Instance.FadingOnCompleteTrackBordersBeginValue = (int)(obj * multiplier);
    }
    void IsCompleteSongsFadeEndEnabledChanged(bool obj)
    {
        PostProcessingConfig.Instance.FadingOnCompleteTrackBordersEnd = obj;
    }
    void CompleteSongsFadeEndValueChanged(double obj)
    {
        PostProcessingConfig.Instance.FadingOnCompleteTrackBordersEndValue = (int)(obj * multiplier);
    }

    void IsIncompleteSongsFadeBeginningEnabledChanged(bool obj)
    {
        PostProcessingConfig.Instance.FadingOnIncompleteTrackBordersBegin = obj;
    }
    void IncompleteSongsFadeBeginningValueChanged(double obj)
    {
        PostProcessingConfig.Instance.FadingOnIncompleteTrackBordersBeginValue = (int)(obj * multiplier);
    }
    void IsIncompleteSongsFadeEndEnabledChanged(bool obj)
    {
        PostProcessingConfig.Instance.FadingOnIncompleteTrackBordersEnd = obj;
    }
    void IncompleteSongsFadeEndValueChanged(double obj)
    {
        PostProcessingConfig.Instance.FadingOnIncompleteTrackBordersEndValue = (int)(obj * multiplier);
    }

    void IsUnknownPrecisionSongsFadeBeginningEnabledChanged(bool obj)
    {
        PostProcessingConfig.Instance.FadingOnUnknownTrackAtSilencePointsBegin = obj;
    }
    void UnknownPrecisionSongsFadeBeginningValueChanged(double obj)
    {
        PostProcessingConfig.Instance.FadingOnUnknownTrackAtSilencePointsBeginValue = (int)(obj * multiplier);
    }
    void IsUnknownPrecisionSongsFadeEndEnabledChanged(bool obj)
    {
        PostProcessingConfig.Instance.FadingOnUnknownTrackAtSilencePointsEnd = obj;
    }
    void UnknownPrecisionSongsFadeEndValueChanged(double obj)
    {
        PostProcessingConfig.Instance.FadingOnUnknownTrackAtSilencePointsEndValue = (int)(obj * multiplier);
    }
}
