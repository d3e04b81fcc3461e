/*
 * Holds the playback state reported by the embedded browser player and serves it to the rest of
 * the application. The On* methods record play status, volume and time updates, and getPlayingInfo
 * copies them out; that state is guarded by one lock so a reader never sees a half-applied update.
 * Mouse and key events are passed on to the full-screen video window's static handlers.
 */
using TormeraComponents;
using CefSharp;
using System;
using System.Linq.Expressions;
using System.Windows;

namespace CytaRo
{
	// https://cefsharp.atlassian.net/wiki/spaces/Cluster/pages/1310754/Frequently+asked+questions#Frequentlyaskedquestions-Q.Ihaveareallyslowmethodthatexecutesonajavascriptmethodcall,shouldIworryaboutthis?
	public class MethodInterceptorLogger : IMethodInterceptor
	{
		/// <summary>
		/// Runs the bound method and returns its result unchanged.
		/// </summary>
		object IMethodInterceptor.Intercept(Func<object> method, String methodName)
		{
			object result = method.Invoke();
			return result;
		}
	}

	public class TormeraTVBinding
	{
		Object lockObj = new Object();
		bool isPlaying = false;
		bool playEnded = false;
		double currentTime = 0.0;
		double duration = 0.0;
		double positionPercent = 0.0;
		double bufferedPercent = 0.0;
		int volumePercent = 10; // 10 percent
		bool muted = false;

		public TormeraTVBinding()
		{
			reset();
		}

		/// <summary>
		/// Clears playback progress only; volume and mute are kept across resets.
		/// </summary>
		public void reset()
		{
			isPlaying = false;
			playEnded = false;
			currentTime = 0.0;
			duration = 0.0;
			positionPercent = 0.0;
			bufferedPercent = 0.0;
		}

		public void setVolume(double positionPercent)
		{
			lock (lockObj)
			{
				this.positionPercent = positionPercent;
			}
		}

		/// <summary>
		/// Returns false when the value is already set, so a caller can skip pushing an unchanged
		/// volume.
		/// </summary>
		public bool setVolume(int volumePercent)
		{
			lock (lockObj)
			{
				if (this.volumePercent == volumePercent)
					return false;
				this.volumePercent = volumePercent;
				return true;
			}
		}

		public int getVolume()
		{
			lock (lockObj)
			{
				return volumePercent;
			}
		}

		public bool setMuted(bool muted)
		{
			lock (lockObj)
			{
				if (this.muted == muted)
					return false;
				this.muted = muted;
				return true;
			}
		}

		public bool getMuted()
		{
			lock (lockObj)
			{
				return muted;
			}
		}

		/// <summary>
		/// playEnded sticks once reported and is cleared only when playback starts again; a pause
		/// reported as (false, false) keeps it.
		/// </summary>
		public void OnPlayStatusChanged(bool isPlaying, bool playEnded)
		{
			lock (lockObj)
			{
				this.isPlaying = isPlaying;
				if (playEnded)
					this.playEnded = true;
				else if (isPlaying)
					this.playEnded = false;
			}
		}

		public void OnVolumeChanged(double volume, bool muted)
		{
			lock (lockObj)
			{
				// Converts the fraction to a truncated percent, e.g. 0.356 gives 35.
				volumePercent = (int)(volume * 100.0);
				this.muted = muted;
			}
		}

		public void OnTimeUpdate(double currentTime, double duration, double buffered)
		{
			lock (lockObj)
			{
				this.currentTime = currentTime;
				this.duration = duration;
				// E.g. currentTime 30, duration 120 and buffered 60 give 25 and 50 percent; a zero
				// duration gives 0 instead of dividing by zero.
				positionPercent = duration > 0.0 ? 100.0 * currentTime / duration : 0.0;
				bufferedPercent = duration > 0.0 ? 100.0 * buffered / duration : 0.0;
			}
		}

		/// <summary>
		/// Copies all eight fields under one lock so the snapshot is consistent; it always returns
		/// true.
		/// </summary>
		public bool getPlayingInfo(PlayingInfo playingInfo)
		{
			lock (lockObj)
			{
				playingInfo.isPlaying = isPlaying;
				playingInfo.playEnded = playEnded;
				playingInfo.currentTime = currentTime;
				playingInfo.duration = duration;
				playingInfo.positionPercent = positionPercent;
				playingInfo.bufferedPercent = bufferedPercent;
				playingInfo.volumePercent = volumePercent;
				playingInfo.muted = muted;
				return true;
			}
		}

		public void OnMouseMove(int x, int y)
		{
			VideoPlayWindowFullScreen.onMouseMoveExternal(x, y);
		}

		public void OnDblClick(int x, int y)
		{
			VideoPlayWindowFullScreen.onDblClickExternal(x, y);
		}

		public void OnKeyDown(int keyCode)
		{
			VideoPlayWindowFullScreen.onKeyDownExternal(keyCode);
		}
	}
}
