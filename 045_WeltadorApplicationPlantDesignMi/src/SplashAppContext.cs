using System;
using System.Windows.Forms;

namespace Weltador.Application.PlantDesign.Migration.Manager
{
    /// <summary>
    /// Application context that shows the splash form first and then the main form; the
    /// application ends when the main form closes.
    /// </summary>
    public class SplashAppContext : ApplicationContext
    {
        private Form splashForm;
        private Timer splashTimer;

        public SplashAppContext(Form mainForm, Form splashForm) : base(splashForm)
        {
            this.splashForm = splashForm;
            this.splashTimer = new Timer();
            this.splashTimer.Interval = 2000;
            this.splashTimer.Tick += new EventHandler(SplashTimer_Tick);
            this.splashTimer.Start();
            this.nextForm = mainForm;
        }

        private Form nextForm;

        private void SplashTimer_Tick(object sender, EventArgs e)
        {
            splashTimer.Stop();
            splashForm.Close();
        }

        protected override void OnMainFormClosed(object sender, EventArgs e)
        {
            if (sender == splashForm && nextForm != null)
            {
                // The main form takes over as the context's form once the splash is gone.
                Form form = nextForm;
                nextForm = null;
                MainForm = form;
                form.Show();
            }
            else
            {
                base.OnMainFormClosed(sender, e);
            }
        }
    }
}
