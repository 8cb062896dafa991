/*
 * Builds one row per distinct startup action, each with a status picture and a description, plus
 * an error label that spans both columns. Once the window is shown, it subscribes to the static
 * step-started event and runs the startup on a background thread. Each event moves a step counter
 * on the UI thread, marking the previous row OK and the next one in progress. Finish unsubscribes,
 * then either closes with OK or marks the last started row as failed and shows the error text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.CarmenStartupAndInit
{
    /// <summary>
    /// Shows the startup steps, one row each, while StartUpAndInit.InitCarmenSystem runs them on a
    /// worker thread; on failure the failing step and its error stay on screen until the window is
    /// closed.
    /// </summary>
    public class FormStartUp : Form
    {
        private readonly StartUpAndInit.InitCarmenData _initData;
        private readonly List<PicturesOfActionUC> _pictures = new List<PicturesOfActionUC>();
        private readonly Label _labelError;
        /// <summary>
        /// Count of step-started events handled so far; row _currentStep - 1 is the one running,
        /// e.g. after three events rows 0 and 1 show OK, row 2 shows progress and the counter is 3.
        /// </summary>
        private int _currentStep;

        public FormStartUp(StartUpAndInit.InitCarmenData pInitData)
        {
            _initData = pInitData;
            _initData.UIFromDialog = this;

            Text = "Carmen";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(10) };
            // The nth step-started event lights the nth row, so rows follow ascending action value
            // with duplicates dropped.
            foreach (StartUpAndInit.StartupActions action in pInitData.Actions.Distinct().OrderBy(a => a))
            {
                var picture = new PicturesOfActionUC();
                _pictures.Add(picture);
                table.Controls.Add(picture);
                table.Controls.Add(new Label { Text = GetDescription(action), AutoSize = true, Anchor = AnchorStyles.Left });
            }
            // A maximum height of 0 leaves height free, so long error text wraps at 400 pixels and
            // the label grows downward.
            _labelError = new Label { AutoSize = true, MaximumSize = new Size(400, 0), ForeColor = Color.DarkRed };
            table.Controls.Add(_labelError);
            table.SetColumnSpan(_labelError, 2);
            Controls.Add(table);
        }

        /// <summary>
        /// True when every step passed.
        /// </summary>
        public bool Succeeded { get; private set; }

        public static string GetDescription(StartUpAndInit.StartupActions pAction)
        {
            var attribute = (DescriptionAttribute)typeof(StartUpAndInit.StartupActions).GetField(pAction.ToString())
                .GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault();
            // Falls back to the enum name when the member carries no Description attribute.
            return attribute?.Description ?? pAction.ToString();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Subscribed here rather than in the constructor so the window handle exists before
            // any BeginInvoke call.
            StartUpAndInit.NextActionIsStartingEvent += OnNextActionIsStarting;
            // Running on a worker keeps the UI thread pumping messages; as a background thread it
            // does not keep the process alive if the window closes first.
            new Thread(() =>
            {
                bool result = StartUpAndInit.InitCarmenSystem(_initData);
                BeginInvoke((MethodInvoker)(() => Finish(result)));
            }) { IsBackground = true, Name = "Carmen startup" }.Start();
        }

        private void OnNextActionIsStarting()
        {
            // The event is raised from the worker thread, so the update is queued onto the UI
            // thread, which is the only thread touching _currentStep.
            BeginInvoke((MethodInvoker)delegate
            {
                if (_currentStep > 0 && _currentStep <= _pictures.Count) _pictures[_currentStep - 1].ShowOK();
                // Events beyond the row count only increase the counter.
                if (_currentStep < _pictures.Count) _pictures[_currentStep].ShowCircularProgress();
                _currentStep++;
            });
        }

        private void Finish(bool pResult)
        {
            // The event is static, so without removing the handler it would keep referring to this
            // form.
            StartUpAndInit.NextActionIsStartingEvent -= OnNextActionIsStarting;
            Succeeded = pResult;
            if (pResult)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            // If no step had started, no row is marked and only the error text appears; the window
            // stays open and Succeeded stays false.
            if (_currentStep > 0 && _currentStep <= _pictures.Count) _pictures[_currentStep - 1].ShowError();
            _labelError.Text = _initData.Error;
        }
    }
}
