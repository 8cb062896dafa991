/*
 * A player control with no visible interface that only prepares the shared audio player. Init runs
 * on load or through InitControl, and it sets the player up for the Automaat module just once,
 * guarded by _isinit. The audio item list and InitCarmenAudioPlayer do nothing here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;





using Alnofen.DataModel.Interfaces;

using JalleRio.Alnofen.CarmenSystem.Modules;





namespace JalleRio.Alnofen.CarmenSystem.UC.Players
{
    public partial class UCPlayerWithoutUI : UCPlayerAbstract
    {

        #region private members
        private bool _disposed;
        /// <summary>
        /// Makes Init do its work once, whichever of OnLoad and InitControl calls it first.
        /// </summary>
        private bool _isinit;

        #endregion

        public UCPlayerWithoutUI()
        {
            InitializeComponent();

          
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            Init();
        }

        public override bool IsFeedOnly { get; set; }

        public override List<IAudioItem> AudioItemToLoad
        {
            get
            {
                // Always returns null, and any value assigned is discarded.
                return null;
            }
            set
            {
                // not in use
            }
        }

        public override void InitControl()
        {
            Init();
        }

        public void Init()
        {
            if (!_isinit)
            {
                GetCarmenAudioPlayer.Init(ModulesEnum.Automaat);
                _isinit = true;
            }
        }

        public override void InitCarmenAudioPlayer()
        {
            // not in use
        }

    }
}
