/*
 * Holds the state behind a dialog that edits a subtitle's name and language and can guess the
 * language from the subtitle text. IsValid compares the current name and language with the Initial
 * values, so a caller has to fill both the current and Initial properties before IsValid means
 * anything. Auto-detection splits the text into blank-line-separated blocks, reduces them to text
 * only, and sends the first one to the autotagger. It waits at most four seconds and then maps the
 * returned two-letter code onto a neutral culture.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using TormeraComponents;
using TormeraComponents.Utils;
using ManagedInterfaces;
using MediaManager.ViewModel;

namespace CytaRo.MediaManager;

public class ChangeSubtitleLanguageVm : BindableObject
{
    private string? subtitleText;
    private string? subtitleName;
    private CultureInfo? selectedLanguage;
    private bool autoDetectFailed;
    private bool isBusy;

    /// <summary>
    /// Static so the window class and the view model can share one logger prefix style.
    /// </summary>
    internal static void Log(string message)
    {
        SubtitlesEditorVm.Logger.Info($"ChangeSubtitleLanguageVm :: {message}");
    }

    /// <summary>
    /// One autotagger instance is made per view model and reused by every auto-detect run.
    /// </summary>
    private ISubtitlesAutotagger autotagger = TormeraKernelBase.Features.createSubtitlesAutotagger();

    public ChangeSubtitleLanguageVm()
    {
        AutoDetectCommand = new RelayCommand(OnAutoDetectCommand);
    }

    public string? SubtitleText
    {
        get => subtitleText;
        set => SetAndNotify(ref subtitleText, value);
    }

    public string? SubtitleName
    {
        get => subtitleName;
        set
        {
            if (SetAndNotify(ref subtitleName, value))
            {
                Notify(nameof(IsValid));
            }
        }
    }

    public string? InitialSubtitleName { get; set; }

    public CultureInfo? SelectedLanguage
    {
        get => selectedLanguage;
        set
        {
            if (SetAndNotify(ref selectedLanguage, value))
            {
                Notify(nameof(IsValid));
            }
        }
    }

    public CultureInfo? InitialSelectedLanguage { get; set; }
    
    /// <summary>
    /// True when the language or the name differs from its Initial value. CultureInfo is compared
    /// with != as a reference, so a different instance of the same culture also counts as a change.
    /// </summary>
    public bool IsValid => InitialSelectedLanguage != SelectedLanguage || SubtitleName != InitialSubtitleName;

    public bool AutoDetectFailed
    {
        get => autoDetectFailed;
        set => SetAndNotify(ref autoDetectFailed, value);
    }

    public bool IsBusy
    {
        get => isBusy;
        set => SetAndNotify(ref isBusy, value);
    }

    private async void OnAutoDetectCommand()
    {
        // Without text there is nothing to detect, and IsBusy and AutoDetectFailed keep their
        // current values.
        if (string.IsNullOrEmpty(SubtitleText))
        {
            return;
        }

        // Stop is called on the shared autotagger before each new run. The flags are reset so the
        // UI shows a fresh attempt.
        autotagger.Stop();
        IsBusy = true;
        AutoDetectFailed = false;

        string? detectedLanguage = "";

        // Splits on blank lines, so "1\n00:00 --> 00:02\nHello\n\n2\n..." gives two blocks, one
        // per cue.
        string[] subtitleArray = SubtitleText.Split(["\n\n"], StringSplitOptions.RemoveEmptyEntries);

        Log($"OnAutoDetectCommand() :: split subtitle into stringArray with {subtitleArray.Length} elements");

        var textOnlyStringArray = TranslateSubtitlesVm.GetTextOnlyStringArray(subtitleArray);

        try
        {
        await Task.Run(() =>
        {
            using (var cts = new CancellationTokenSource())
            {
                // Only the first text block is used for detection. The lambda writes its result
                // into the captured detectedLanguage.
                var task = Task.Run(() => detectedLanguage = autotagger.DetectLanguage(textOnlyStringArray.FirstOrDefault()), cts.Token);
                // Waits up to four seconds for detection. Cancelling the token afterwards only
                // marks the attempt as failed here; the code does not wait for the inner task
                // again.
                if (!task.Wait(TimeSpan.FromSeconds(4)))
                {
                    cts.Cancel(); // request cancellation
                    AutoDetectFailed = true;
                    Log("OnAutoDetectCommand() :: autotagger.DetectLanguage() did not finish in time");
                }
            }

            if (!AutoDetectFailed && !string.IsNullOrEmpty(detectedLanguage))
            {
                // Matches the result against two-letter ISO names. A result of "de" selects the
                // first neutral culture whose TwoLetterISOLanguageName is "de".
                var dst = LanguageHelper.AllNeutralCultures.FirstOrDefault(l => l.TwoLetterISOLanguageName == detectedLanguage);
                if (dst != null)
                {
                    SelectedLanguage = dst;
                }
                else
                {
                    AutoDetectFailed = true;
                    Log("OnAutoDetectCommand() :: could not find detected language in all languages list");
                }
            }
        });
        }
        catch (Exception ex)
        {
            AutoDetectFailed = true;
            Log($"OnAutoDetectCommand() :: autotagger.DetectLanguage() failed: {ex.Message}");
        }

        // Runs after both the success path and the catch, so the busy state is cleared once the
        // attempt ends.
        IsBusy = false;
    }

    public ICommand AutoDetectCommand { get; }
}
