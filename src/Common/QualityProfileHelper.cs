/*
 * Decides, from the currently selected audio encoding profile and an old and a new recording
 * quality profile, whether the app's encoding profile has to change. It also offers helpers to
 * compare settings, switch the selected profile and find an equivalent profile. All state is read
 * from the EncodingProfilesDataModel singleton through its Audio, AudioHq and Video selections, so
 * every result depends on what is selected at the moment of the call.
 */
using TormeraComponents;
using EncodingProfiles;
using System;
using ConversionSettings;

namespace CytaRo.Common
{
  public static class QualityProfileHelper
  {
    #region Static public members

    /// <summary>
    /// Returns (needsChange, keepOriginal). The branches are tried in order, and the first one
    /// looks only at the current audio profile. When that profile is lossless, a lossy new profile
    /// never forces a change, and a lossless one forces a change only if the current sample rate is
    /// lower: for example, 44100 against 96000 gives true. The later branches handle a lossy
    /// current profile by the old/new lossless combination, and keepOriginal is set only in the
    /// lossy-to-lossy branch.
    /// </summary>
    public static Tuple<bool, bool> NeedToChangeProfile( Capture.RecordingQualityProfile oldProfile,
                                                         Capture.RecordingQualityProfile newProfile )
    {
      bool profileNeedsToBeChanged = false;
      bool keepOriginal = false;

      var currentAudioSettings = EncodingProfilesDataModel.Instance.Audio.SelectedProfile.EncodingProfileSettings;
      if( currentAudioSettings.IsLossless )
      {
        profileNeedsToBeChanged = newProfile.IsLossless
        ? !AreCurrentProfileSettingsFits( currentAudioSettings.EncodingProfileSampleRate,
                                          newProfile.SampleRate )
        : false;
      }
      else if( oldProfile.IsLossless
            && newProfile.IsLossless )
      {
        profileNeedsToBeChanged = !AreCurrentProfileSettingsFits( currentAudioSettings.EncodingProfileSampleRate,
                                                                  newProfile.SampleRate );
      }
      else if( !oldProfile.IsLossless
            && !newProfile.IsLossless )
      {
        // Lossy to lossy: the new profile's suggested encoding profile is looked up by name. A
        // missing profile or a different container format forces a change. Otherwise a
        // keep-original current profile is kept and flagged, and any other current profile is kept
        // only if its bit rate is at least the new one.
        var newAudioSettings = EncodingProfilesDataModel.Instance[ newProfile.SuggestedEncodingProfile ]?
                                                                   .EncodingProfileSettings;
        if( null != newAudioSettings
         && currentAudioSettings.EncodingProfileContainerFormat.Equals( newAudioSettings.EncodingProfileContainerFormat ) )
        {
          if( currentAudioSettings.IsKeepOriginal )
          {
            keepOriginal = true;
            profileNeedsToBeChanged = false;
          }
          else
          {
            profileNeedsToBeChanged = !AreCurrentProfileSettingsFits( currentAudioSettings.EncodingProfileBitRate,
                                                                      newProfile.BitRate );
          }
        }
        else
        {
          profileNeedsToBeChanged = true;
        }
      }
      else if( oldProfile.IsLossless
            && !newProfile.IsLossless )
      {
        profileNeedsToBeChanged = false;
      }
      else if( !oldProfile.IsLossless
            && newProfile.IsLossless )
      {
        profileNeedsToBeChanged = true;
      }

      return Tuple.Create( profileNeedsToBeChanged,
                           keepOriginal );
    }

    /// <summary>
    /// True when the app's value meets or exceeds the recording's: a bit rate of 320 against 256
    /// fits, but 256 against 320 does not.
    /// </summary>
    public static bool AreCurrentProfileSettingsFits( int appParameterValue,
                                                      int recordingParameterValue ) => appParameterValue >= recordingParameterValue;

    /// <summary>
    /// Returns false when the selected profile read back after assignment is not the instance
    /// looked up by name.
    /// </summary>
    public static bool SetCorrectProfile( string profileName )
    {
      var models = EncodingProfilesDataModel.Instance;
      Profile profile = models[ profileName ];
      models.Audio.SelectedProfile = profile;
      return profile == models.Audio.SelectedProfile;
    }

    public static bool AreContainersSuitable( string currentOutputContainer,
                                              string newOutputContainer ) => !string.IsNullOrEmpty( currentOutputContainer )
                                                                          && !string.IsNullOrEmpty( newOutputContainer )
                                                                          && currentOutputContainer.Equals( newOutputContainer );

    public static bool AreProfilesNonLossless( bool isCurrentAudioProfileLossless,
                                               bool isNewAudioProfileLossless ) => !isCurrentAudioProfileLossless
                                                                                && !isNewAudioProfileLossless;

    public static Profile GetEquivalentAbstractProfile( Capture.RecordingQualityProfile recordingQualityProfile,
                                                        bool isAudio ) =>
      AbstractProfileGenerator.GetConvertedAbstractProfile(
        recordingQualityProfile.AbstractQualityProfile,
        EncodingProfilesDataModel.Instance.GetAllProfiles( isAudio ),
        GetSelectedProfileByQualityType( isAudio, !recordingQualityProfile.IsLossless ) );

    public static Profile GetSelectedProfileByQualityType( bool isAudio,
                                                           bool isStandardQuality )
    {
      if( isAudio )
        return isStandardQuality
        ? EncodingProfilesDataModel.Instance.Audio.SelectedProfile
        : EncodingProfilesDataModel.Instance.AudioHq.SelectedProfile;

      return EncodingProfilesDataModel.Instance.Video.SelectedProfile;
    }

    #endregion
  }
}
