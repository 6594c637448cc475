/*
 * Runs report generation and report upload on two BackgroundWorkers. Start locks the view, using
 * the build worker's cancel as the cancel action, and runs ReportGenerator.Run; the generator's
 * progress reports are relayed through ProgressEvent. SendReport either hands the zip to the
 * suite's transport or runs the chunked uploader, whose progress flows through
 * ProgressEventUpload. Each worker's completion handler unlocks the view and reports any error
 * through Services.Communications. StepsCount is taken from the generator once, at construction.
 */
using System.ComponentModel;
using Sedge.Core.App;
using Sedge.Core.Configuration;
using Sedge.Core.Execution;
using Sedge.Core.FileSystemWrap.Utils;
using Sedge.Core.Globalization.Locale;
using Sedge.Core;

namespace Sedge.UI.ViewModel
{
    public class CollectViewModel
    {
        /// <summary>
        /// The step value is the ProgressPercentage the generator reports, passed on as it is, so
        /// it counts steps up to StepsCount rather than percent.
        /// </summary>
        public delegate void ProgressEventHandler(int step, string state);
        public delegate void ProgressEventHandlerUpload(int percentage, string state);

        public event ProgressEventHandler ProgressEvent;
        public event ProgressEventHandlerUpload ProgressEventUpload;

        private readonly Suite _suite;
        private readonly Options _options;
        private readonly ReportGenerator _reportGenerator;
        /// <summary>
        /// Only the build worker supports cancellation. CancelAsync just sets CancellationPending,
        /// so the build stops early only if Run checks that flag.
        /// </summary>
        private readonly BackgroundWorker _backgroundWorker;
        private readonly BackgroundWorker _backgroundWorkerUpload;

        public string Notes
        {
            get
            {
                return _options.Notes();
            }
        }

        public int StepsCount { get; set; }

        public CollectViewModel(Suite suite, Options options)
        {
            _suite = suite;
            _options = options;
            _reportGenerator = new ReportGenerator(suite);
            StepsCount = _reportGenerator.GetStepsCount();
            _backgroundWorker = new BackgroundWorker
                                    {
                                        WorkerReportsProgress = true,
                                        WorkerSupportsCancellation = true
                                    };
            _backgroundWorker.DoWork += BackgroundWorker_DoWork;
            _backgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
            _backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;

            // Without WorkerSupportsCancellation, calling CancelAsync on this worker throws
            // InvalidOperationException.
            _backgroundWorkerUpload = new BackgroundWorker
                                          {
                                              WorkerReportsProgress = true
                                          };
            _backgroundWorkerUpload.DoWork += BackgroundWorkerUploadDoWork;
            _backgroundWorkerUpload.ProgressChanged += BackgroundWorkerUploadProgressChanged;
            _backgroundWorkerUpload.RunWorkerCompleted += _backgroundWorkerUpload_RunWorkerCompleted;
        }

        private void _backgroundWorkerUpload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The handler is raised on the UI thread, so subscribers may touch controls; an upload
            // that ended with an exception is shown to the user instead of 100.
            if (e.Error != null)
            {
                Services.Communications.Error(e.Error.Message);
            }
            else if (ProgressEventUpload != null)
            {
                ProgressEventUpload(100, "Done.");
            }
            // Balances a lock taken elsewhere before SendReport; the build worker's completion
            // handler releases only the lock that Start takes.
            Services.ViewManager.UnlockView();
        }

        private void BackgroundWorkerUploadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (ProgressEventUpload != null)
            {
                ProgressEventUpload(e.ProgressPercentage, (string)e.UserState);
            }
        }

        private void BackgroundWorkerUploadDoWork(object sender, DoWorkEventArgs e)
        {
            var uploader = new DoUpload();
            // The uploader gets the worker so it can call ReportProgress; an exception thrown here
            // arrives as e.Error in the completion handler.
            uploader.UploadFileInChunks(_suite.ZipFile, _backgroundWorkerUpload);
        }

        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (ProgressEvent != null)
            {
                // UserState must be a string or null, or the cast throws on the UI thread.
                ProgressEvent(e.ProgressPercentage, (string)e.UserState);
            }
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // An exception from Run ends the worker and is delivered as e.Error to
            // BackgroundWorker_RunWorkerCompleted; it does not escape here.
            _reportGenerator.Run(_backgroundWorker);
        }

        private static void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Releases the lock that Start took; the view learns that the build ended from the
            // ProgressEvent of the last step (StepsCount), and the user learns of a failed build here.
            Services.ViewManager.UnlockView();
            if (e.Error != null)
            {
                Services.Communications.Error(e.Error.Message);
            }
        }

        public void Start()
        {
            Services.ViewManager.LockView(_backgroundWorker.CancelAsync);
            // RunWorkerAsync throws InvalidOperationException if a previous build is still busy,
            // which happens if Start is called again before completion.
            _backgroundWorker.RunWorkerAsync();
        }

        public void ViewReport()
        {
            // The page is expected in the working folder once a build has finished.
            WebHelper.ShowHtml(Services.FileSystem.Path.Combine(_suite.WorkingFolder, "index.html"));
        }

        public void SendReport()
        {
            // A transport of the suite sends the zip itself; without one it is uploaded.
            if (_suite.Transport != null)
            {
                // Returning here skips the upload worker, so
                // _backgroundWorkerUpload_RunWorkerCompleted and its UnlockView do not run on this
                // path.
                _suite.Transport.Send(_suite, _suite.ZipFile);
                return;
            }
            // Like Start, this throws if an upload is already running.
            _backgroundWorkerUpload.RunWorkerAsync();
        }

        public bool CanSendReport()
        {
            // The result is true when there is no transport, because the upload path is then used;
            // otherwise the transport decides.
            return _suite.Transport == null
                || (_suite.Transport != null && _suite.Transport.CanSend(_suite));
        }
    }
}
