/*
 * Turns clicks on the data pages into state changes through four commands, each created on first
 * use and kept for later calls. Every command takes its argument as a string, parses it as an
 * integer and acts on that number. AssoDataOptionCmd moves AssoDataOption to any page.
 * AssoDataBackCmd leaves a detail page by resetting that page's list, search and filter state
 * before returning home. The two time commands pass the cached chart series for a chosen period to
 * listeners through AssoDataStreamEvent or AssoDataActiveEvent. A parse failure is caught and
 * logged before any state changes.
 */
using System;
using Zenterix.Association.Model;
using BelvaTra;
using BelvaTra.UI;
using Log = BelvaTra.Log;
using System.Timers;

namespace Zenterix.Association.ViewModel
{
    partial class AssociationViewModel : ViewModelBase
    {
        /// <summary>
        /// Leaves the data page named by the argument, which must be the integer value of an
        /// AssoDataLayoutOption. Each detail page clears its own list, search text and stamp so
        /// that reopening it starts empty, then moves to the home layout.
        /// </summary>
        public DelegateCommand AssoDataBackCmd
        {
            get
            {
                // The ?? assignment builds the command only on the first get, so every binding
                // shares one instance.
                return _assoDataBackCmd ?? (_assoDataBackCmd = new DelegateCommand(
                    delegate (object o)
                    {
                        try
                        {
                            // A null argument throws in ToString and a non-numeric one throws in
                            // int.Parse; the catch below logs both cases and nothing is reset.
                            var Option = (AssoDataLayoutOption)int.Parse(o.ToString());
                            if (Option == AssoDataLayoutOption.ASSO_DATA_LIVE)
                            {
                                vCurLivingList?.Clear();
                                AssoDataOption = AssoDataLayoutOption.ASSO_DATA_HOME;
                                // The page is switched before RefreshEvent is raised, so listeners
                                // that read AssoDataOption during the event already see the home
                                // layout.
                                RefreshEvent?.Invoke(NavOption);
                            }
                            else if (Option == AssoDataLayoutOption.ASSO_DATA_STREAMDETAIL)
                            {
                                // A fresh AssoStreamTotalData replaces the old totals instead of
                                // clearing them, so nothing from the previous detail view remains
                                // bound.
                                TotalStreamDetail = new AssoStreamTotalData();
                                PresenterStreamIncomeSum = 0;
                                PStreamSeaText = "";
                                PStreamCurStamp = 0;
                                vPStreamItems?.Clear();
                                AssoDataOption = AssoDataLayoutOption.ASSO_DATA_HOME;
                                RefreshEvent?.Invoke(NavOption);
                            }
                            else if (Option == AssoDataLayoutOption.ASSO_DATA_SHAREDDETAIL)
                            {
                                // The shared-detail page holds three parallel lists (gift, noble,
                                // guard), and each gets the same five resets: sum, items, display
                                // mode, search text and stamp.
                                GiftSharedSum = 0;
                                vGiftSharedItems?.Clear();
                                GiftSharedListDisplayMode = 0;
                                GiftSharedSeaText = "";
                                GiftSharedCurStamp = 0;

                                NobleSharedSum = 0;
                                vNobleSharedItems?.Clear();
                                NobleSharedListDisplayMode = 0;
                                NobleSharedSeaText = "";
                                NobleSharedCurStamp = 0;

                                GuardSharedSum = 0;
                                vGuardSharedItems?.Clear();
                                GuardSharedListDisplayMode = 0;
                                GuardSharedSeaText = "";
                                GuardSharedCurStamp = 0;

                                AssoDataOption = AssoDataLayoutOption.ASSO_DATA_HOME;
                                RefreshEvent?.Invoke(NavOption);
                            }
                            else if (Option == AssoDataLayoutOption.ASSO_DATA_PRESENTERDETAIL)
                            {
                                vPLiveDetails?.Clear();
                                // Day type, order field and order direction go back to 1 while the
                                // display mode goes back to 0. These are the values paging in
                                // IncreaseAssoDataPLiveDetailListItem expects on the next visit.
                                PLiveDetailDayType = 1;
                                PLiveDetailOrderBy = 1;
                                PLiveDetailOrderType = 1;
                                PLiveDetailSeaText = "";
                                PLiveDetailListDisplayMode = 0;
                                AssoDataOption = AssoDataLayoutOption.ASSO_DATA_HOME;
                                RefreshEvent?.Invoke(NavOption);
                            }
                            else if (Option == AssoDataLayoutOption.ASSO_DATA_PRESENTERINFO)
                            {
                                // Going back from presenter info lands on the presenter detail
                                // list rather than home, and no RefreshEvent is raised, so that
                                // list keeps its rows and filters.
                                PDetailUid = 0;
                                AssoDataOption = AssoDataLayoutOption.ASSO_DATA_PRESENTERDETAIL;
                            }

                            // Reached for every parsed option, including values that match none of
                            // the branches above and so change nothing.
                            Log.LogUtils.Log("Association", $"option={Option}");

                        }
                        catch (Exception erro)
                        {
                            BelvaTra.Log.LogUtils.Error("Association", erro.Message);
                        }
                    }));
            }
        }

        /// <summary>
        /// Picks the stream chart period: 1 sends the seven-day series, 3 the current month and 4
        /// the previous month. Any other number does nothing.
        /// </summary>
        public DelegateCommand AssoStreamTimeCmd
        {
            get
            {
                return _assoStreamTimeCmd ?? (_assoStreamTimeCmd = new DelegateCommand(
                    delegate (object o)
                    {
                        try
                        {
                            var StreamTime = int.Parse(o.ToString());
                            if (StreamTime == 1)
                            {
                                // A series that has not been loaded yet is null, and then no event
                                // is raised, so the chart keeps showing what it had.
                                if (AssoStreamSevenDay != null)
                                {
                                    AssoDataStreamEvent?.Invoke(AssoStreamSevenDay.vAxisPointX, AssoStreamSevenDay.vAxisPointY);
                                }
                            }
                            else if (StreamTime == 3)
                            {
                                if (AssoStreamCurMonth != null)
                                {
                                    AssoDataStreamEvent?.Invoke(AssoStreamCurMonth.vAxisPointX, AssoStreamCurMonth.vAxisPointY);
                                }
                            }
                            else if (StreamTime == 4)
                            {
                                if (AssoStreamPreMonth != null)
                                {
                                    AssoDataStreamEvent?.Invoke(AssoStreamPreMonth.vAxisPointX, AssoStreamPreMonth.vAxisPointY);
                                }
                            }
                        }
                        catch (Exception erro)
                        {
                            BelvaTra.Log.LogUtils.Error("Association", erro.Message);
                        }
                    }));
            }
        }

        /// <summary>
        /// Picks the activity chart period: 0 is seven days, 1 the current month and 2 the previous
        /// month. Other values are ignored, and a null series raises no event.
        /// </summary>
        public DelegateCommand AssoActiveTimeCmd
        {
            get
            {
                return _assoActiveTimeCmd ?? (_assoActiveTimeCmd = new DelegateCommand(
                    delegate (object o)
                    {
                        try
                        {
                            var ActiveOption = int.Parse(o.ToString());
                            if (ActiveOption == 0)
                            {
                                if (AssoSevenActive != null)
                                {
                                    AssoDataActiveEvent?.Invoke(AssoSevenActive.vAxisPointX, AssoSevenActive.vAxisPointY);
                                }
                            }
                            else if (ActiveOption == 1)
                            {
                                if (AssoCurMonthActive != null)
                                {
                                    AssoDataActiveEvent?.Invoke(AssoCurMonthActive.vAxisPointX, AssoCurMonthActive.vAxisPointY);
                                }
                            }
                            else if (ActiveOption == 2)
                            {
                                if (AssoPreMonthActive != null)
                                {
                                    AssoDataActiveEvent?.Invoke(AssoPreMonthActive.vAxisPointX, AssoPreMonthActive.vAxisPointY);
                                }
                            }
                        }
                        catch (Exception erro)
                        {
                            BelvaTra.Log.LogUtils.Error("Association", erro.Message);
                        }
                    }));
            }
        }

        /// <summary>
        /// Switches to the layout named by the argument and asks listeners to refresh. No page
        /// state is reset here, unlike AssoDataBackCmd.
        /// </summary>
        public DelegateCommand AssoDataOptionCmd
        {
            get
            {
                return _assoDataOptionCmd ?? (_assoDataOptionCmd = new DelegateCommand(
                    delegate (object o)
                    {
                        try
                        {
                            // Casting an int to an enum succeeds even when no member has that
                            // value, so an unknown number still becomes the current option.
                            var Option = (AssoDataLayoutOption)int.Parse(o.ToString());
                            AssoDataOption = Option;
                            Log.LogUtils.Log("Association", Option.ToString());
                            RefreshEvent?.Invoke(NavOption);

                        }
                        catch (Exception erro)
                        {
                            BelvaTra.Log.LogUtils.Error("Association", erro.Message);
                        }
                    }));
            }
        }
    }
}
