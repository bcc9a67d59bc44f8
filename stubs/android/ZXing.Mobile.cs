// Stand-in for the ZXing.Net.Mobile binding (ZXing.Mobile): the camera scanner returns the codes the user types at the host.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public static MobileBarcodeScanningOptions Default => new MobileBarcodeScanningOptions();
        public int DelayBetweenContinuousScans { get; set; } = 1000;
    }

    /// <summary>
    /// The "camera": the host submits typed codes with <see cref="SubmitScan"/>; they wait in a queue
    /// and each Scan takes the next one (waiting until one arrives or the scan is cancelled).
    /// It has no lens to focus and no torch.
    /// </summary>
    public class MobileBarcodeScanner
    {
        static readonly object _sync = new object();
        static readonly Queue<string> _pending = new Queue<string>();
        static readonly List<TaskCompletionSource<string>> _waiting = new List<TaskCompletionSource<string>>();

        CancellationTokenSource _cancel = new CancellationTokenSource();

        public MobileBarcodeScanner() { }

        public bool UseCustomOverlay { get; set; }
        public string TopText { get; set; }
        public string BottomText { get; set; }
        public string FlashButtonText { get; set; }
        public string CancelButtonText { get; set; }

        /// <summary>Host side: the user held a code in front of the camera.</summary>
        public static void SubmitScan(string text)
        {
            TaskCompletionSource<string> tcs = null;
            lock (_sync)
            {
                if (_waiting.Count > 0) { tcs = _waiting[0]; _waiting.RemoveAt(0); }
                else _pending.Enqueue(text);
            }
            tcs?.TrySetResult(text);
        }

        static Task<string> NextCode(CancellationToken token)
        {
            lock (_sync)
            {
                if (_pending.Count > 0) return Task.FromResult(_pending.Dequeue());
                var tcs = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
                _waiting.Add(tcs);
                token.Register(() => { lock (_sync) _waiting.Remove(tcs); tcs.TrySetResult(null); });
                return tcs.Task;
            }
        }

        static Result ToResult(string text) => text == null ? null : new Result(text, null, null, BarcodeFormat.All_1D);

        public Task<Result> Scan() => Scan(null, MobileBarcodeScanningOptions.Default);
        public Task<Result> Scan(MobileBarcodeScanningOptions options) => Scan(null, options);

        public async Task<Result> Scan(Context context, MobileBarcodeScanningOptions options)
        {
            if (_cancel.IsCancellationRequested) _cancel = new CancellationTokenSource();
            return ToResult(await NextCode(_cancel.Token).ConfigureAwait(false));
        }

        public void ScanContinuously(Context context, MobileBarcodeScanningOptions options, Action<Result> scanHandler)
        {
            if (_cancel.IsCancellationRequested) _cancel = new CancellationTokenSource();
            var token = _cancel.Token;
            int delay = (options ?? MobileBarcodeScanningOptions.Default).DelayBetweenContinuousScans;
            Task.Run(async () =>
            {
                while (!token.IsCancellationRequested)
                {
                    var text = await NextCode(token).ConfigureAwait(false);
                    if (text == null) break;
                    scanHandler(ToResult(text));
                    if (text.Length == 0) break; // an empty code: the user closed the camera
                    try { await Task.Delay(delay, token).ConfigureAwait(false); } catch (TaskCanceledException) { break; }
                }
            });
        }

        public virtual void Cancel() => _cancel.Cancel();

        public void AutoFocus() { }
        public void Torch(bool on) { }
    }
}
