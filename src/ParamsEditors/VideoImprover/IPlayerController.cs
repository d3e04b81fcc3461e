/*
 * Playback control contract: it exposes frame positions, the current frame and pause state,
 * commands for play, pause and frame offset, and setters for speed ratio and output speed factor.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace CytaRo.ParamsEditors.VideoImprover;

public interface IPlayerController
{
  IList<double> AllFrames { get; }
  int CurrentFrame { get; }
  bool IsPaused { get; }
  ICommand PlayCommand { get; }
  ICommand PauseCommand { get; }
  ICommand OffsetFrameCommand { get; }
  void SetSpeedRatio(double speed);
  void SetOutputVideoSpeedFactor(double outputVideoSpeedFactor);
}
