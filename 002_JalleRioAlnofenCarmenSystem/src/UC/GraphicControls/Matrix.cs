/*
 * Renders one line of text into an off-screen bitmap and paints it on the control, scrolling it
 * left when it is wider than the control. recalc measures and draws the text whenever Text or the
 * size changes, and it resets the scroll state. A 20 ms timer then calls Refresh, and each paint
 * through repaint moves the bitmap 2 pixels left. When the text has scrolled fully past, the
 * position resets and the timer holds it still for one second before it moves again. The AudioItem
 * setter picks which field of an audio item to show, based on LineNumber, and the timer, painting
 * and setters share the scroll fields under _locker.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Alnofen.DataModel.Interfaces;
using Alnofen.DataModel;


namespace JalleRio.Alnofen.CarmenSystem.UC.GraphicControls
{
    public class Matrix : UserControl
    {
        private string _text = string.Empty;
        private bool _center;
        /// <summary>
        /// recalc sets this to null to mark a freshly built bitmap; the next tick copies _text into
        /// it, so a non-null value means the scroll cycle has started.
        /// </summary>
        private string _scrollText = string.Empty;
        private Timer _tmrScrol;
        /// <summary>
        /// Time when the current pause ends; MinValue means no pause is armed, so the next tick
        /// arms one for one second from now.
        /// </summary>
        private DateTime _scrollTheTextTime = DateTime.MinValue;
        /// <summary>
        /// Measured text size in pixels; its width decides whether to scroll and when a full pass
        /// has ended.
        /// </summary>
        private SizeF _stringSize;
        /// <summary>
        /// X position of the bitmap's left edge while scrolling; it starts at 5 and drops by 2 on
        /// every scrolling paint.
        /// </summary>
        private float _fXPos = 5;
        /// <summary>
        /// Set once the text fits or is empty, which stops the timer from asking for repaints;
        /// recalc clears it for new text.
        /// </summary>
        private bool _dontScroll = false;
        private Bitmap _bitmap;
        /// <summary>
        /// Asks the next tick for one repaint, used when recalc has cleared the text and no
        /// scrolling would otherwise cause a paint.
        /// </summary>
        private bool _refresh = false;
        /// <summary>
        /// Guards the bitmap and scroll fields; Monitor locks are reentrant, so the Text setter,
        /// OnSizeChanged and AudioItem can call recalc while already holding it.
        /// </summary>
        private object _locker = new object();

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Matrix()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // In the designer no timer is created, so the null checks on _tmrScrol in other
            // members return early there.
            if (DesignMode)
                return;

            // Double buffering, with all painting done in WM_PAINT by user code, avoids flicker
            // from the frequent repaints; ResizeRedraw repaints the whole control on resize.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            
            // A Windows Forms timer raises Tick on the UI thread, so Refresh can be called
            // directly from the handler.
            _tmrScrol = new Timer();
            _tmrScrol.Tick += new EventHandler(_tmrScrol_Tick);
            // At 20 ms per tick and 2 pixels per paint, the text moves about 100 pixels per
            // second.
            _tmrScrol.Interval = 20;
            _tmrScrol.Start();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            
            // The timer exists only after OnLoad has run outside design mode.
            if (_tmrScrol == null)
                return;

            // Stops the ticks while the control is hidden and resumes them when it is shown.
            _tmrScrol.Enabled = Visible;
        }

        public void Close()
        {
            if (_tmrScrol == null)
                return;

            // The timer is disabled, not disposed, so a later visibility change to shown enables
            // it again through OnVisibleChanged.
            _tmrScrol.Enabled = false;
        }

        private void _tmrScrol_Tick(object sender, EventArgs e)
        {
            // This is the deferred repaint that recalc requests after the text was cleared.
            if (_refresh)
            {
                Refresh();
                _refresh = false;
            }

            if (!Disposing && !_dontScroll && _bitmap != null)
            {
                lock (_locker)
                {
                    // A full pass ends once the left edge has moved past the text width. Example:
                    // with width 600 and a start at 5, the edge goes 3, 1, -1 and so on, reaching
                    // -601 after 303 paints; it then returns to 5 and the pause is re-armed in the
                    // same tick.
                    if (Math.Abs(_fXPos) > _stringSize.Width)
                    {
                        _fXPos = 5;
                        _scrollTheTextTime = DateTime.MinValue;
                    }

                    // First tick after recalc starts the cycle and paints once at the start
                    // position.
                    if (_scrollText == null)
                    {
                        // Prepare for scrolling
                        _scrollText = _text;
                        Refresh();
                    }
                    else
                    {
                        // At the start of a pass the text is painted once and then held still for
                        // one second.
                        if (_scrollTheTextTime == DateTime.MinValue)
                        {
                            // Prepare for scrolling
                            _scrollText = _text;
                            _scrollTheTextTime = DateTime.Now.AddSeconds(1);
                            Refresh();
                        }
                        else
                        {
                            // Once the pause is over, every tick paints and so moves the text 2
                            // pixels.
                            if (_scrollTheTextTime <= DateTime.Now)
                                Refresh();
                        }
                    }
                }
            }
            _tmrScrol.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // With no bitmap, repaint is skipped and only the base painting runs.
            if(_bitmap != null)
                repaint(e);

            base.OnPaint(e);
        }

        private void repaint(PaintEventArgs e)
        {
            lock (_locker)
            {
                // Checked again under the lock because recalc may have cleared the bitmap after
                // OnPaint's check.
                if (_bitmap == null)
                {
                    e.Graphics.Clear(BackColor);
                    return;
                }

                // Wider text scrolls. The position is lowered by 2 before drawing, so any paint,
                // including one caused by window invalidation, advances it.
                if (_stringSize.Width > this.Width)
                {
                    e.Graphics.DrawImage(this._bitmap, _fXPos -= 2, 0);
                }
                else
                {
                    // Centering uses integer halves. Example: a control width of 428 and a text
                    // width of 200 give x = 214 - 100 = 114.
                    if (_center)
                        e.Graphics.DrawImage(this._bitmap, this.Width / 2 - (int)_stringSize.Width / 2, 0);
                    else
                        e.Graphics.DrawImage(this._bitmap, 0, 0);

                    // Text that fits never scrolls, so the timer stops asking for repaints until
                    // recalc clears this flag.
                    _dontScroll = true;
                }
            }
        }

        private void recalc()
        {
            // Before the window handle exists nothing is measured; the bitmap is built on a later
            // Text change or resize.
            if (!Created)
                return;

            lock (_locker)
            {
                // Null or empty text drops the bitmap and schedules one repaint through _refresh,
                // so the old text disappears.
                if (string.IsNullOrEmpty(_text))
                {
                    _bitmap = null;
                    _scrollText = null;
                    _dontScroll = true;
                    _refresh = true;

                    return;
                }

                // The control's font size is reused as a pixel size, so a 12-point font is drawn
                // 12 pixels high.
                Font font = new Font(this.Font.Name, this.Font.Size, this.Font.Style, GraphicsUnit.Pixel);

                // This scratch bitmap only supplies a Graphics object for MeasureString.
                Bitmap bitmapTemp = new Bitmap(1000, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
                Graphics g = System.Drawing.Graphics.FromImage(bitmapTemp);

                _stringSize = g.MeasureString(this._text, font);
                // The final bitmap is as wide as the measured text and as tall as the control; the
                // fractional part of the width is dropped.
                _bitmap = new Bitmap((int)_stringSize.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
                g = System.Drawing.Graphics.FromImage(_bitmap);
                // Both gradient stops are ForeColor, so the text comes out in one solid colour.
                Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, 0), new Point((int)_stringSize.Width, this.Height),
                        ForeColor, ForeColor);

                // The text is drawn 3 pixels in from the bitmap's left edge.
                g.DrawString(_text, font, brush, 3, 0);

                // Resets the scroll cycle so the new text starts at the beginning and scrolling is
                // decided again at the next paint.
                _fXPos = 5;
                _scrollTheTextTime = DateTime.MinValue;
                _scrollText = null;
                _dontScroll = false;

                // Releases the drawing objects; the rendered bitmap stays in _bitmap for painting.
                g.Dispose();
                font.Dispose();
                brush.Dispose();
                bitmapTemp.Dispose();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The bitmap height follows the control height, so every resize rebuilds it.
            lock (_locker)
            {
                recalc();
            }
        }

        /// <summary>
        /// Only affects text that fits in the control; wider text always scrolls from the left.
        /// </summary>
        [Browsable(true), Description("Center the text.")]
        public bool Center
        {
            get
            {
                return this._center;
            }
            set
            {
                this._center = value;
            }
        }

        /// <summary>
        /// Assigning the same value does nothing; any change re-renders through recalc and restarts
        /// the scroll cycle.
        /// </summary>
        [Browsable(true), Description("The text")]
		public string Text{
			get
			{
                return this._text;
			}
			set
			{
                lock (_locker)
                {
                    if (string.Equals(this._text, value))
                        return;

                    this._text = value;
                    recalc();
                }
			}
		}

        /// <summary>
        /// Chooses which line of an audio item AudioItem shows: 0 for the first line and 1 for the
        /// second; other values leave the text empty.
        /// </summary>
        [Browsable(true)]
        public int LineNumber { get; set; }

        public IAudioItem AudioItem
        {
            set
            {
                lock (_locker)
                {

                    Text = string.Empty;

                    if (value == null)
                        return;

                    switch (value.TypeAudioItem)
                    {
                        case TypeAudioItemsEnum.digitaltracks:
                            {
                                if (LineNumber == 0)
                                    Text = ((digitaltracks)value).digitalartist.artist;
                                else if (LineNumber == 1)
                                    Text = ((digitaltracks)value).title;
                                break;
                            }
                        case TypeAudioItemsEnum.feeds:
                            {
                                if (LineNumber == 0)
                                    Text = "Feed";
                                else if (LineNumber == 1)
                                    Text = ((feeds)value).soundcard_description;
                                break;
                            }
                        case TypeAudioItemsEnum.jingles:
                            {
                                if (LineNumber == 0)
                                    Text = ((jingles)value).title;
                                break;
                            }
                        case TypeAudioItemsEnum.tijdsein_audioitem:
                            {
                                if (LineNumber == 0)
                                    Text = ((tijdsein_audioitem)value).title;
                                break;
                            }
                        case TypeAudioItemsEnum.newsitems:
                            {
                                if (LineNumber == 0)
                                    Text = ((newsitems)value).ToString();

                                break;
                            }
                        case TypeAudioItemsEnum.audiofiles:
                            {
                                if (LineNumber == 0)
                                    Text = ((audiofiles)value).title;

                                break;
                            }
                        case TypeAudioItemsEnum.cplanpingles:
                            {
                                if (LineNumber == 0)
                                    Text = "COMMERCIAL";
                                else if (LineNumber == 1)
                                    Text = ((cplanpingles)value).name;
                                break;
                            }
                        case TypeAudioItemsEnum.cplanspots:
                            {
                                if (LineNumber == 0)
                                    Text = "COMMERCIAL";
                                else if (LineNumber == 1)
                                    Text = ((cplanaudiofiles)value).name;
                                break;
                            }
                        case TypeAudioItemsEnum.infoplanpingles:
                            {
                                if(LineNumber == 0)
                                    Text = "IPLAN";
                                else if (LineNumber == 1)
                                    Text = ((infoplanpingles) value).name;
                                break;
                            }
                        case TypeAudioItemsEnum.infoplanspots:
                            {
                                if (LineNumber == 0)
                                    Text = "IPLAN";
                                else if (LineNumber == 1)
                                    Text = ((infoplanspots) value).name;

                                break;
                            }
                        // Voice tracks show no second line.
                        case TypeAudioItemsEnum.voicetracks:
                            {
                                if (LineNumber == 0)
                                    Text = "VOICE TRACK";
                                else if (LineNumber == 1)
                                    Text = string.Empty;

                                break;
                            }
                        case TypeAudioItemsEnum.items:
                            {
                                if(LineNumber == 0)
                                    Text = string.Format("Item '{0}'", ((items)value).name);
                                
                                else if (LineNumber == 1)
                                {
                                    items item = ((items) value);

                                    if (item.ItemsType == ItemsTypeEnum.soundfile)
                                    {
                                        Text = item.soundfile;
                                    }
                                    else
                                    {
                                        Text = item.SelectedItemSpotsByRandom != null
                                                   ? item.SelectedItemSpotsByRandom.ToString()
                                                   : string.Empty;
                                    }
                                }
                               
                                break;
                            }
                        // jingleslist and infoitems read title straight from the IAudioItem
                        // interface, without a cast.
                        case TypeAudioItemsEnum.jingleslist:
                            {
                                if (LineNumber == 0)
                                    Text = "Herhaling";
                                else if (LineNumber == 1)
                                    Text = value.title;
                                break;
                            }
                        case TypeAudioItemsEnum.infoitems:
                            {
                                if (LineNumber == 0)
                                    Text = value.title;

                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Matrix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Name = "Matrix";
            this.Size = new System.Drawing.Size(428, 43);
            this.ResumeLayout(false);

        }

        #endregion

        private delegate void InvRefreshControl();

    }
}
