/*
 * Hosts the play control view, and the PlayerController dependency property carries an
 * IPlayerController so a parent can bind a controller into the control.
 */
using ImproveFiles.VideoImprover;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ParamsEditors.VideoImprover
{
    /// <summary>
    /// Interaction logic for PlayControl.xaml
    /// </summary>
    public partial class PlayControl : UserControl
    {
        public PlayControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered without metadata, so the value stays null until it is bound or set.
        /// </summary>
        public static readonly DependencyProperty PlayerControllerProperty =
            DependencyProperty.Register(nameof(PlayerController),
                                        typeof(IPlayerController),
                                        typeof(PlayControl));

        public IPlayerController PlayerController
        {
            get => (IPlayerController)GetValue(PlayerControllerProperty);
            set => SetValue(PlayerControllerProperty, value);
        }
    }
}
