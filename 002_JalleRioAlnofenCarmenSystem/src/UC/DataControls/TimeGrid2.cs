/*
 * Builds a week-by-hour grid in code: row 0 holds the hour headers 00 to 23, column 0 holds the
 * day names, and each of the other 7 × 24 cells holds one check box. The constructor fills the
 * designer's 25-column, 8-row table and resizes its rows and columns. Month is kept apart as a
 * 12-character string, one character per month, that starts as all '1'.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Globalization;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls
{
    using ButtonBool = DevComponents.DotNetBar.Controls.CheckBoxX;

    public partial class TimeGrid2 : UserControl
    {
        /// <summary>
        /// Always 12 characters; the Month setter writes into it in place.
        /// </summary>
        StringBuilder _monthData;

        public TimeGrid2()
        {
            InitializeComponent();
            // Padding "1" to width 12 with '1' gives "111111111111".
            _monthData = new StringBuilder("1".PadLeft((int)12, '1'));

            // With FixedSize, the table throws rather than grow if a control is placed outside its
            // 25 × 8 cells.
            tableLayoutPanelWeek.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;

            tableLayoutPanelWeek.ColumnStyles[0].SizeType = System.Windows.Forms.SizeType.Absolute;
            // Overrides the designer widths: 100 here and 30 for each hour column below, so a row
            // is 100 + 24 × 30 = 820 wide before borders.
            tableLayoutPanelWeek.ColumnStyles[0].Width = 100;


            for (int hour = 0; hour <= 23; hour++)
            {
                tableLayoutPanelWeek.ColumnStyles[hour + 1 ].SizeType = System.Windows.Forms.SizeType.Absolute;
                tableLayoutPanelWeek.ColumnStyles[hour + 1 ].Width = 30;

                Label label = new Label();
                label.Name = string.Format("lblHeader_{0}", hour.ToString());
                label.Text = hour.ToString("00");
                label.Dock = System.Windows.Forms.DockStyle.Fill;
                label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                label.Click += new EventHandler(lblHour_Click);

                // Hour h goes in column h + 1 of row 0; for example, hour 7 shows "07" in column
                // 8.
                tableLayoutPanelWeek.Controls.Add(label, hour+   1, (int)0 );
            }

            tableLayoutPanelWeek.RowStyles[0].SizeType = System.Windows.Forms.SizeType.Absolute;
            tableLayoutPanelWeek.RowStyles[0].Height  =22;


            CultureInfo nlNL = new CultureInfo("nl-NL");

            int weekDay = 0;
            // DayOfWeek values come in numeric order, Sunday first, so Sunday takes row 1 and
            // Saturday row 7.
            foreach (DayOfWeek value in Enum.GetValues(typeof(DayOfWeek)))
            {
                weekDay++;


                tableLayoutPanelWeek.RowStyles[weekDay].SizeType = System.Windows.Forms.SizeType.Absolute;
                tableLayoutPanelWeek.RowStyles[weekDay].Height = 20;

                
                Label label = new Label();
                label.Name = string.Format("lblWeekday_{0}", value.ToString());
                // Day names always come from nl-NL, whatever the machine's culture is.
                label.Text = nlNL.DateTimeFormat.GetDayName(value);
                label.Dock = System.Windows.Forms.DockStyle.Fill;
                label.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                label.Click += new EventHandler(lblWeek_Click);
               
                tableLayoutPanelWeek.Controls.Add(label, (int)0, weekDay);

                for (int hour = 0; hour <= 23; hour++)
                {

                    ButtonBool chkbox = new ButtonBool();
                    // For example, Monday at hour 7 gives chkbox_Monday_7.
                    chkbox.Name = string.Format("chkbox_{0}_{1}", value.ToString(), hour.ToString());
                    chkbox.Dock = System.Windows.Forms.DockStyle.Fill ;
                    tableLayoutPanelWeek.Controls.Add(chkbox, hour + 1 , weekDay);

                    
                }
            }
        }

        private   void lblHour_Click(object sender, EventArgs e)
        {
            
        }

        private  void lblWeek_Click(object sender, EventArgs e)
        {
           
        }

        public string Month
        {
            get 
                {
                    return _monthData.ToString() ;
                }
            set
                {
                    // Copies exactly the first 12 characters. A null value throws at once, a
                    // shorter one throws partway with the earlier months already changed, and
                    // characters past the twelfth are ignored.
                    for (int i = 0; i <= 11; i++)
                        _monthData[i] = value[i];
                }
        }
   }
}
