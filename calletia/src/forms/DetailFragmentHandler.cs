/*
 * Keeps three article detail models and two single-tile lists for a detail pane in step with a
 * selected article, merging bursts of change notices into one UI update. Refresh requests and
 * change notices each go through a debounce: the caller stores a deadline in a one-element stamp
 * array and starts a background worker only when none is pending, while later callers just move
 * that deadline. The worker sleeps until the deadline stops moving, clears the stamp and posts the
 * real work to the UI thread. Each UI-thread step calls delayNextCollectionChange, which sets a
 * 325 ms floor for later deadlines and moves pending ones to it. Dispose only sets a flag that the
 * UI-thread steps check.
 */
using com.biz.brarivan.android;
using com.biz.brarivan.app.common;
using com.biz.brarivan.cloud.app;
using com.biz.brarivan.cloud.beans;
using com.biz.brarivan.j2pcl.lang;
using calletia.shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace calletia.forms
{
    public class DetailFragmentHandler : IDisposable
    {
        /// <summary>
        /// Set once by Dispose and never cleared. The UI-thread steps and delayNextCollectionChange
        /// check it, so work posted before disposal does nothing afterwards.
        /// </summary>
        private bool disposedYet = false;

        /// <summary>
        /// All three models are built over the same data context and get the same article in the
        /// constructor. The first two are the PRDX views (ingredients and common), and the third is
        /// the WST7 compact view.
        /// </summary>
        ObservedBrarivanArticleDetailsCollection _observedBrarivanArticlePRDXIngredientsDetailsModel;
        ObservedBrarivanArticleDetailsCollection _observedBrarivanArticlePRDXCommonDetailsModel;
        ObservedBrarivanArticleDetailsCollection _observedBrarivanArticleWST7CompactDetailsModel;

        /// <summary>
        /// Bound tile lists. OnObservedPropertyChanged0 keeps each one at one tile at most,
        /// swapping it by Clear then Add.
        /// </summary>
        ObservableCollection<BrarivanArticleDetail4ABO> _aboControls;
        ObservableCollection<BrarivanArticleDetail4EKS> _eksControls;

        public delegate void BrarivanArticleDetailChangedDelegate(BrarivanArticle article);
        /// <summary>
        /// Raised on the UI thread after a batched change notice that carries any true flag,
        /// passing the batch's latest article.
        /// </summary>
        public event BrarivanArticleDetailChangedDelegate OnBrarivanArticleDetailChanged;

        public ObservableCollection<BrarivanArticleDetail4ABO> ObservedABOToggleControls { get { return _aboControls; } }
        public ObservableCollection<BrarivanArticleDetail4EKS> ObservedEKSToggleControls { get { return _eksControls; } }
        /// <summary>
        /// Null while the EKS list is still empty, which is the case before the first EKS update in
        /// OnObservedPropertyChanged0.
        /// </summary>
        public BrarivanArticleDetail4EKS ObservedEKSToggleTile { get { return (_eksControls.Count <= 0 ? null : _eksControls[0]); } }

        /// <summary>
        /// Each getter builds a new one-element array on every read, so callers get a fresh array
        /// that wraps the same model instance.
        /// </summary>
        public IList<BrarivanArticleDetail>[] ObservedDetailsCollection4IngredientsPRDX
        {
            get
            { return new IList<BrarivanArticleDetail>[] { _observedBrarivanArticlePRDXIngredientsDetailsModel }; }
        }

        public IList<BrarivanArticleDetail>[] ObservedDetailsCollection4CommonPRDX
        {
            get
            { return new IList<BrarivanArticleDetail>[] { _observedBrarivanArticlePRDXCommonDetailsModel }; }
        }

        public IList<BrarivanArticleDetail>[] ObservedDetailsCollection4WST7
        {
            get
            { return new IList<BrarivanArticleDetail>[] { _observedBrarivanArticleWST7CompactDetailsModel }; }
        }

        public DetailFragmentHandler(
            IBrarivanDataBeanContext _dataBeanContext,
            BrarivanArticle selbean,
            FoodApp _foodApp,
            bool isFoodInspectionOn, bool isBrandshopBrowsingOn)
        {
            // Unlike the two PRDX models, the WST7 model is not given the brand-shop flag.
            _observedBrarivanArticlePRDXIngredientsDetailsModel =
                new ObservedBrarivanArticleDetailsCollection(_dataBeanContext, PRDXDetails.PRDX_INGREDIENTS, _foodApp, isFoodInspectionOn, isBrandshopBrowsingOn);
            _observedBrarivanArticlePRDXCommonDetailsModel =
                new ObservedBrarivanArticleDetailsCollection(_dataBeanContext, PRDXDetails.PRDX_COMMON, _foodApp, isFoodInspectionOn, isBrandshopBrowsingOn);
            _observedBrarivanArticleWST7CompactDetailsModel =
                new ObservedBrarivanArticleDetailsCollection(_dataBeanContext, WST7Details.WST7_COMPACT, _foodApp, isFoodInspectionOn);

            _aboControls = new ObservableCollection<BrarivanArticleDetail4ABO>();
            _eksControls = new ObservableCollection<BrarivanArticleDetail4EKS>();

            // All three models start on the same article. Later notices may move them apart,
            // because OnObservedPropertyChanged0 reselects only the models whose flags are true.
            _observedBrarivanArticlePRDXIngredientsDetailsModel.Selected = selbean;
            _observedBrarivanArticlePRDXCommonDetailsModel.Selected = selbean;
            _observedBrarivanArticleWST7CompactDetailsModel.Selected = selbean;
        }

        /// <summary>
        /// Each model computes a column span for the usable width, paneWidth minus
        /// horizontalinsets; for example, 800 and 32 give 768. The non-short-circuit | makes all
        /// three calls run even when an earlier one returns true. All three write the same out
        /// variable, so the returned span comes from the WST7 call. If any model returns true, a
        /// debounced reload is scheduled.
        /// </summary>
        public double /*spanWidth*/ setDetailPaneWidth(double paneWidth, double horizontalinsets)
        {
            bool isNotifyNeeded = false;
            // start calc
            var spanWidth4ingr4tile = (double)0;
            if (isNotifyNeeded
                | _observedBrarivanArticlePRDXIngredientsDetailsModel.calculateMaxColSpan(paneWidth - horizontalinsets, out spanWidth4ingr4tile)
                | _observedBrarivanArticlePRDXCommonDetailsModel.calculateMaxColSpan(paneWidth - horizontalinsets, out spanWidth4ingr4tile)
                | _observedBrarivanArticleWST7CompactDetailsModel.calculateMaxColSpan(paneWidth - horizontalinsets, out spanWidth4ingr4tile))
            {
                refreshBrarivanArticleDetails0();
            }
            return spanWidth4ingr4tile;
        }

        /// <summary>
        /// Schedules a debounced reload of all three models instead of reloading at once.
        /// </summary>
        public void refreshBrarivanArticleDetails()
        {
            refreshBrarivanArticleDetails0();
        }

        /// <summary>
        /// These one-element arrays serve both as lock objects and as mutable holders.
        /// _delayNextCollectionChange holds the earliest Unix millisecond a new deadline may use.
        /// The refresh stamp holds the pending refresh deadline, and 0 means no refresh worker is
        /// pending.
        /// </summary>
        long[] _delayNextCollectionChange = new long[] { 0L };
        readonly long[] refreshObserversRunnableAsyncStmp = new long[] { 0L };

        private void refreshBrarivanArticleDetails0()
        {
            long delaymilliz;
            lock (_delayNextCollectionChange)
            { delaymilliz = _delayNextCollectionChange[0]; }
            lock (refreshObserversRunnableAsyncStmp)
            {
                // The deadline is at least 125 ms away and never before the floor. At now 1000, a
                // floor of 0 gives 1125, while a floor of 1300 gives 1300.
                var triggerNextAtMilliSecondsKeepAlive = Math.Max(DateTimeHelperClass.CurrentUnixTimeMillis() + 125L, delaymilliz);
                // A worker is already waiting, so moving its deadline makes it sleep again instead
                // of starting a second worker.
                if (refreshObserversRunnableAsyncStmp[0] > 0)
                {
                    refreshObserversRunnableAsyncStmp[0] = triggerNextAtMilliSecondsKeepAlive;
                    return;
                }
                refreshObserversRunnableAsyncStmp[0] = triggerNextAtMilliSecondsKeepAlive;
            }

            // The worker starts outside the lock. It reads the stamp itself, so a deadline moved
            // in the meantime is still honoured.
            DefaultXamarinActivity.getFoodApp()
                    .executeThread(new RefreshObserversRunnableAsync(this));
        }

        class RefreshObserversRunnableAsync : Runnable
        {
            readonly DetailFragmentHandler outerinstance;

            public RefreshObserversRunnableAsync(DetailFragmentHandler _outer)
            {
                outerinstance = _outer;
            }

            public void run()
            {
                try
                {
                    long delayRemainToSleep = 0L;
                    // Repeats until the stamp stays unchanged across a whole sleep.
                    for (bool isProlonged = false; ;)
                    {
                        long delayAtMilliSeconds = 0L;
                        lock (outerinstance.refreshObserversRunnableAsyncStmp)
                        {
                            // A stamp of 0 means the pending refresh has already been taken, so
                            // this worker ends.
                            if (outerinstance.refreshObserversRunnableAsyncStmp[0] <= 0) return;

                            delayAtMilliSeconds
                                = outerinstance.refreshObserversRunnableAsyncStmp[0];
                            delayRemainToSleep = delayAtMilliSeconds - DateTimeHelperClass.CurrentUnixTimeMillis();
                        }

                        if (delayRemainToSleep > 0)
                            Thread.sleep(delayRemainToSleep);

                        lock (outerinstance.refreshObserversRunnableAsyncStmp)
                        {// is delay extended since last assignment. if so, sleep again!
                            if ((isProlonged = !(delayAtMilliSeconds == outerinstance.refreshObserversRunnableAsyncStmp[0])))
                                continue;

                            // The stamp is cleared under the same lock as the check. A request
                            // arriving afterwards therefore sees 0 and starts a new worker, rather
                            // than extending a wait that has already ended.
                            outerinstance.refreshObserversRunnableAsyncStmp[0] = 0;

                            // Model reloads run on the UI thread through invokeLater, not on this
                            // worker thread.
                            DefaultXamarinActivity.getFoodApp()
                                .invokeLater(new RefreshObserversRunnableGUI1(outerinstance));

                            break;
                        }
                    }
                }
                catch (Exception e)
                { DefaultXamarinActivity.getFoodApp().handleException(e); }
            }
        }

        class RefreshObserversRunnableGUI1 : Runnable
        {
            readonly DetailFragmentHandler outerinstance;

            public RefreshObserversRunnableGUI1(DetailFragmentHandler _outer)
            {
                outerinstance = _outer;
            }

            /*
 * will be executed on uithread
 */
            public void run()
            {
                try
                {
                    // A reload posted before Dispose does nothing once the handler has been
                    // disposed.
                    if (outerinstance.disposedYet) return;

                    // Sets the 325 ms floor before reloading, so any deadline set during or just
                    // after the reloads falls at least 325 ms from now.
                    outerinstance.delayNextCollectionChange();

                    outerinstance._observedBrarivanArticlePRDXIngredientsDetailsModel.reloadModels();
                    outerinstance._observedBrarivanArticlePRDXCommonDetailsModel.reloadModels();
                    outerinstance._observedBrarivanArticleWST7CompactDetailsModel.reloadModels();
                }
                catch (Exception e)
                { DefaultXamarinActivity.getFoodApp().handleException(e); }
            }
        }

        /// <summary>
        /// The notice stamp follows the same rule as the refresh stamp, with 0 meaning idle. The
        /// params array holds the pending batch: slot 0 is the latest article, and slots 1 to 5 are
        /// the all, prd, wst, esp and abo flags.
        /// </summary>
        readonly long[] onObservedPropertyChangedStmp = new long[] { 0L };
        readonly object[] onObservedPropertyChangedParams = new object[] { null, false, false, false, false, false };

        public void OnObservedPropertyChanged(BrarivanArticle article, bool changeall, bool changeprd, bool changewst, bool changeesp, bool changeabo)
        {
            // The last call's article wins.
            onObservedPropertyChangedParams[0] = article;
            // Flags are OR-ed into the batch, so a true from any call lasts until the UI step
            // resets it. For example, a call with prd followed by a call with wst gives a batch
            // with both flags set.
            onObservedPropertyChangedParams[1] = changeall | (bool)onObservedPropertyChangedParams[1];
            onObservedPropertyChangedParams[2] = changeprd | (bool)onObservedPropertyChangedParams[2];
            onObservedPropertyChangedParams[3] = changewst | (bool)onObservedPropertyChangedParams[3];
            onObservedPropertyChangedParams[4] = changeesp | (bool)onObservedPropertyChangedParams[4];
            onObservedPropertyChangedParams[5] = changeabo | (bool)onObservedPropertyChangedParams[5];

            long delaymilliz;
            lock (_delayNextCollectionChange)
            { delaymilliz = _delayNextCollectionChange[0]; }

            lock (refreshObserversRunnableAsyncStmp)
            {
                // A pending refresh is pushed to at least 250 ms away. Since max(now+125, floor)
                // is never later than max(now+250, floor), the notice deadline set below comes no
                // later than the refresh.
                if (refreshObserversRunnableAsyncStmp[0] > 0)
                { refreshObserversRunnableAsyncStmp[0] = Math.Max(DateTimeHelperClass.CurrentUnixTimeMillis() + 250L, delaymilliz); }
            }

            lock (onObservedPropertyChangedStmp)
            {
                var triggerNextAtMilliSecondsKeepAlive = Math.Max(DateTimeHelperClass.CurrentUnixTimeMillis() + 125L, delaymilliz);
                if (onObservedPropertyChangedStmp[0] > 0)
                {
                    onObservedPropertyChangedStmp[0] = triggerNextAtMilliSecondsKeepAlive;
                    return;
                }
                onObservedPropertyChangedStmp[0] = triggerNextAtMilliSecondsKeepAlive;
            }

            // Uses the same debounce loop as RefreshObserversRunnableAsync, written as a lambda
            // over the notice stamp.
            BrarivanAsyncRunnable.Execute(DefaultXamarinActivity.getFoodApp(), (IAsyncRunnableParameters aobj) =>
            {
                long delayRemainToSleep = 0L;
                for (bool isProlonged = false; ;)
                {
                    long delayAtMilliSeconds = 0L;
                    lock (onObservedPropertyChangedStmp)
                    {
                        if (onObservedPropertyChangedStmp[0] <= 0) return;

                        delayAtMilliSeconds
                            = onObservedPropertyChangedStmp[0];
                        delayRemainToSleep = delayAtMilliSeconds - DateTimeHelperClass.CurrentUnixTimeMillis();
                    }

                    if (delayRemainToSleep > 0)
                        Thread.sleep(delayRemainToSleep);

                    lock (onObservedPropertyChangedStmp)
                    {// is delay extended since last assignment. if so, sleep again!
                        if ((isProlonged = !(delayAtMilliSeconds == onObservedPropertyChangedStmp[0])))
                            continue;

                        // Cleared under the lock that guards the check, so the next notice starts
                        // a new worker instead of extending this finished wait.
                        onObservedPropertyChangedStmp[0] = 0;

                        BrarivanGUIRunnable.Execute(DefaultXamarinActivity.getFoodApp(), (IGUIRunnableParameters gobj) =>
                        {
                            // Runs on the UI thread with the batch collected so far.
                            OnObservedPropertyChanged0(
                                (BrarivanArticle)onObservedPropertyChangedParams[0],
                                (bool)onObservedPropertyChangedParams[1],
                                (bool)onObservedPropertyChangedParams[2],
                                (bool)onObservedPropertyChangedParams[3],
                                (bool)onObservedPropertyChangedParams[4],
                                (bool)onObservedPropertyChangedParams[5]);

                            // Reset after handling, so the next batch starts with no article and
                            // all flags false.
                            onObservedPropertyChangedParams[0] = null;
                            onObservedPropertyChangedParams[1] = false;
                            onObservedPropertyChangedParams[2] = false;
                            onObservedPropertyChangedParams[3] = false;
                            onObservedPropertyChangedParams[4] = false;
                            onObservedPropertyChangedParams[5] = false;
                        }, null);

                        break;
                    }
                }
            }, null);
        }

        /// <summary>
        /// Runs on the UI thread via BrarivanGUIRunnable. Tile collections are replaced only when
        /// the wanted tile is absent, so bound views are not rebuilt on each notice.
        /// </summary>
        private void OnObservedPropertyChanged0(BrarivanArticle article, bool changeall, bool changeprd, bool changewst, bool changeesp, bool changeabo)
        {
            if (disposedYet) return;

            // Moves any pending refresh or notice deadline to 325 ms from now before selections
            // and tiles change.
            delayNextCollectionChange();

            try
            {
                // The prd flag moves both PRDX models together, while the WST7 model follows only
                // the wst flag.
                if (changeprd)
                { _observedBrarivanArticlePRDXIngredientsDetailsModel.Selected = article; _observedBrarivanArticlePRDXCommonDetailsModel.Selected = article; }
                // When wst is false, an esp change without the all flag only notifies the WST7
                // model instead of reselecting the article.
                if (changewst)
                { _observedBrarivanArticleWST7CompactDetailsModel.Selected = article; }
                else if (changeesp && !(changeall | changewst))
                { _observedBrarivanArticleWST7CompactDetailsModel.onNotifyESPChanged(); }
                if (changeabo)
                { _observedBrarivanArticlePRDXIngredientsDetailsModel.onNotifyABOChanged(); }

                // ABO controls tune up
                if (_observedBrarivanArticlePRDXIngredientsDetailsModel.ABOAcknowledgeTile.ObservedSelectedArticle4ABOAcknEnabled)
                {
                    // Enabled acknowledgement has first priority, and the acknowledge tile
                    // replaces whatever is shown.
                    if (_aboControls.Count <= 0 || _aboControls.IndexOf(_observedBrarivanArticlePRDXIngredientsDetailsModel.ABOAcknowledgeTile) < 0)
                    {
                        _aboControls.Clear(); _aboControls.Add(_observedBrarivanArticlePRDXIngredientsDetailsModel.ABOAcknowledgeTile);
                    }
                }
                else if (_observedBrarivanArticlePRDXIngredientsDetailsModel.ABOAcknowledgeTile.ObservedSelectedArticle4ABOEnabled)
                {
                    // Second priority uses the acknowledge tile's ABO-enabled flag and shows the
                    // toggle tile. Otherwise the current tile stays, and an empty list gets the
                    // toggle tile by default.
                    if (_aboControls.Count <= 0 || _aboControls.IndexOf(_observedBrarivanArticlePRDXIngredientsDetailsModel.ABOToggleTile) < 0)
                    {
                        _aboControls.Clear(); _aboControls.Add(_observedBrarivanArticlePRDXIngredientsDetailsModel.ABOToggleTile);
                    }
                }
                else
                { if (_aboControls.Count <= 0) _aboControls.Add(_observedBrarivanArticlePRDXIngredientsDetailsModel.ABOToggleTile); }

                // EKS controls tune up
                if (changeall | changewst | changeesp)
                {
                    // True only for a notice with esp but neither all nor wst. For example, esp
                    // alone gives true, while esp with wst gives false.
                    bool isInitialCall = !(changeall | changewst);
                    bool isNotifyESPNeeded = true;
                    // For such an esp-only notice, the list is left alone while the acknowledge
                    // state is set and the acknowledge tile is already shown, so that tile is not
                    // swapped out.
                    if (isInitialCall && _observedBrarivanArticleWST7CompactDetailsModel.EKSAcknowledgeTile
                        .ObservedSelectedArticle4EKSAcknState && _eksControls.Count > 0 && _eksControls.IndexOf(_observedBrarivanArticleWST7CompactDetailsModel.EKSAcknowledgeTile) >= 0)
                    { isNotifyESPNeeded = false; }
                    if (isNotifyESPNeeded)
                    {
                        // Same priority as for ABO: the acknowledge tile first, then the toggle
                        // tile when EKS is enabled. Otherwise the current tile stays, and an empty
                        // list gets the toggle tile.
                        if (_observedBrarivanArticleWST7CompactDetailsModel.EKSAcknowledgeTile.ObservedSelectedArticle4EKSAcknEnabled)
                        {
                            if (_eksControls.Count <= 0 || _eksControls.IndexOf(_observedBrarivanArticleWST7CompactDetailsModel.EKSAcknowledgeTile) < 0)
                            {
                                _eksControls.Clear(); _eksControls.Add(_observedBrarivanArticleWST7CompactDetailsModel.EKSAcknowledgeTile);
                            }
                        }
                        else if (_observedBrarivanArticleWST7CompactDetailsModel.EKSToggleTile.ObservedSelectedArticle4EKSEnabled)
                        {
                            if (_eksControls.Count <= 0 || _eksControls.IndexOf(_observedBrarivanArticleWST7CompactDetailsModel.EKSToggleTile) < 0)
                            {
                                _eksControls.Clear(); _eksControls.Add(_observedBrarivanArticleWST7CompactDetailsModel.EKSToggleTile);
                            }
                        }
                        else
                        { if (_eksControls.Count <= 0) _eksControls.Add(_observedBrarivanArticleWST7CompactDetailsModel.EKSToggleTile); }
                    }
                }
            }
            catch (Exception e)
            { DefaultXamarinActivity.getFoodApp().handleException(e); }

            // This separate try lets the event still fire when the tile updates above throw.
            try
            {
                // Fires only when the batch carried at least one change flag.
                if ((changeall | changeprd | changewst | changeesp | changeabo)
                    && OnBrarivanArticleDetailChanged != null) { OnBrarivanArticleDetailChanged(article); }
            }
            catch (Exception e)
            { DefaultXamarinActivity.getFoodApp().handleException(e); }
        }

        public void Dispose()
        {
            // Only sets the flag. Pending workers still finish their wait, but the UI steps they
            // post return early.
            if (disposedYet) return; disposedYet = true;
        }

        /// <summary>
        /// Sets the floor to now plus 325 ms and moves any pending refresh or notice deadline to
        /// that time; at now 5000, both become 5325. Waiting workers then see a changed stamp and
        /// sleep again. Does nothing after disposal.
        /// </summary>
        public void delayNextCollectionChange()
        {
            if (disposedYet) return;

            var triggerNextAtMilliSecondsKeepAlive = DateTimeHelperClass.CurrentUnixTimeMillis() + 325L;

            lock (_delayNextCollectionChange)
            { _delayNextCollectionChange[0] = triggerNextAtMilliSecondsKeepAlive; }

            // Only pending deadlines are moved. A stamp of 0 stays 0, so no worker is implied
            // where none is running.
            lock (refreshObserversRunnableAsyncStmp)
            { if (refreshObserversRunnableAsyncStmp[0] > 0) { refreshObserversRunnableAsyncStmp[0] = triggerNextAtMilliSecondsKeepAlive; } }

            lock (onObservedPropertyChangedStmp)
            { if (onObservedPropertyChangedStmp[0] > 0) { onObservedPropertyChangedStmp[0] = triggerNextAtMilliSecondsKeepAlive; } }
        }
    }
}
