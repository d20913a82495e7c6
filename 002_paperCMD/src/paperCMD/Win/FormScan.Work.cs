using System;
using System.ComponentModel;
using System.Windows.Forms;
using de.solleNix.paperCMD.License;
using paperCMD.Properties;

namespace paperCMD
{
	public partial class FormScan
	{
		/// <summary>
		/// The scan on the worker thread: opens the scanner, scans the feeder empty (or page by page from the flatbed,
		/// FormFlatbedScan asking for each next page), hands each page to the DocumentProcessor and counts the pages
		/// through the licence.
		/// </summary>
		private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			ScanJob job = (ScanJob)e.Argument;
			// If the scanner cannot be set up, the work ends here: nothing is scanned, finished or
			// counted against the licence.
			if (!scannerController.SetupScanner(IntPtr.Zero, false))
			{
				return;
			}

			int pages;
			if (scannerController.IsFeederSelected())
			{
				if (!scannerController.IsFeederLoaded())
				{
					// The source is closed before the message is shown, because Invoke waits on
					// the UI thread until the user dismisses it.
					scannerController.TwainCloseSource();
					Invoke(new Action(() => MessageBox.Show(this, Resources.FormScan_FeederEmpty, Resources.GetString9())));
					return;
				}
				pages = ScanFromFeeder(job.GetProcessor(), IntPtr.Zero);
			}
			else
			{
				// Invoke blocks until the callback returns its DialogResult on the UI thread, so
				// the flatbed waits for each answer.
				pages = ScanFromFlatbed(() => (DialogResult)Invoke(job.GetCallback()), job.GetProcessor(), IntPtr.Zero);
			}
			scannerController.TwainCloseSource();

			// Pages are counted only when a licence is given.
			job.GetProcessor().Finish();
			if (job.GetLicense() != null)
			{
				job.GetLicense().PageLeft(pages);
			}
		}

		private partial class ScanJob
		{
			internal ScanJob(PaperCMDLicense license, DocumentProcessor processor, ScanCallback callback)
			{
				SetLicense(license);
				SetProcessor(processor);
				SetCallback(callback);
			}
		}
	}
}
