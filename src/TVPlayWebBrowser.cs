/*
 * Drives the page's video through JavaScript: each control method builds a script and evaluates it
 * through run. Every script first looks up the first video element and does nothing when there is
 * none. Numbers are written and read in the invariant culture, so the script always sees a '.'
 * decimal point whatever the user's locale.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace CytaRo
{
    /// <summary>
    /// Browser hosted in TVPlayWindow: it opens a program's page and drives the page's first video
    /// element through script (play/pause, seek, volume, zoom) and reads its playing state back.
    /// </summary>
    public class TVPlayWebBrowser : WebBrowser
    {
        /// <summary>
        /// The element is looked up again in every script, so a video the page replaces or adds
        /// later is still found.
        /// </summary>
        private const string Video = "document.getElementsByTagName('video')[0]";

        public TVPlayWebBrowser()
        {
            // This stops the page's own script errors from popping up dialogs over the player.
            ScriptErrorsSuppressed = true;
        }

        public void play(string url)
        {
            Navigate(url);
        }

        public new void stop()
        {
            Stop();
            // Loading the blank page unloads the program's page, so its video stops playing.
            Navigate("about:blank");
        }

        public void pauseOrResumePlaying()
        {
            run("var v=" + Video + "; if(v){ if(v.paused) v.play(); else v.pause(); }");
        }

        public bool seekTo(double percent)
        {
            // For example, a duration of 200 s and 25 percent set currentTime to 50 s. The script
            // yields 'ok' only when a video with a known nonzero duration exists, and only then
            // does this return true.
            return run("var v=" + Video + "; if(v && v.duration){ v.currentTime = v.duration * " + num(percent) + " / 100; 'ok'; }") == "ok";
        }

        public void setMuted(bool muted)
        {
            run("var v=" + Video + "; if(v) v.muted = " + (muted ? "true" : "false") + ";");
        }

        public void setVolume(int volumePercent)
        {
            // The percent is clamped first, so 150 becomes 1.0 and -5 becomes 0.
            run("var v=" + Video + "; if(v) v.volume = " + num(Math.Max(0, Math.Min(100, volumePercent)) / 100.0) + ";");
        }

        /// <summary>
        /// Fills info from the page's video element; false when the page has none (yet).
        /// </summary>
        public bool getPlayingInfo(PlayingInfo info)
        {
            // The script returns seven ';'-separated fields. The buffered end is the end of the
            // last buffered range, or 0 when nothing is buffered.
            string state = run("var v=" + Video + "; if(v){ var b = v.buffered.length ? v.buffered.end(v.buffered.length-1) : 0;"
                + " [v.paused?0:1, v.ended?1:0, v.currentTime, v.duration||0, b, Math.round(v.volume*100), v.muted?1:0].join(';'); }");
            if (string.IsNullOrEmpty(state))
                return false;

            string[] values = state.Split(';');
            if (values.Length != 7)
                return false;

            info.isPlaying = values[0] == "1";
            info.playEnded = values[1] == "1";
            info.currentTime = parse(values[2]);
            info.duration = parse(values[3]);
            // For example, 50 s buffered of a 200 s duration gives 25. A zero duration gives 0
            // instead of a division by zero.
            info.bufferedPercent = info.duration > 0 ? parse(values[4]) * 100 / info.duration : 0;
            info.positionPercent = info.duration > 0 ? info.currentTime * 100 / info.duration : 0;
            info.volumePercent = (int)parse(values[5]);
            info.muted = values[6] == "1";
            return true;
        }

        /// <summary>
        /// Sizes and shifts the browser so that the page's video rect fills the parent area, and
        /// scales the page by the zoom.
        /// </summary>
        public void setZoom(ZoomMaskInfo zoomMaskInfo)
        {
            if (zoomMaskInfo == null)
                return;

            Width = (int)zoomMaskInfo.newBrowserWidth;
            Height = (int)zoomMaskInfo.newBrowserHeight;
            Left = (int)zoomMaskInfo.newBrowserMargin.Left;
            Top = (int)zoomMaskInfo.newBrowserMargin.Top;
            run("document.body.style.zoom = " + num(zoomMaskInfo.zoom) + ";"
                + "var v=" + Video + "; if(v) v.controls = " + (zoomMaskInfo.hideVideoControls ? "false" : "true") + ";");
        }

        private string run(string script)
        {
            try
            {
                // Eval returns the value of the script's last expression. It yields null when
                // there is no document, no result or an exception, which callers read as no video.
                return Document?.InvokeScript("eval", new object[] { script })?.ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string num(double value) => value.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// A field that does not parse counts as 0.
        /// </summary>
        private static double parse(string value) =>
            double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var result) ? result : 0;
    }
}
