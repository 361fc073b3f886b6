/*
 * Tears down a battle and leaves it. SwitchMainCity disposes battle data, destroys all panels,
 * clears the battle flags and asynchronously loads either the Login scene or the Main scene. Only
 * the Main route uses BackMainFinish, which posts messages to open the main city view and announce
 * the return, then hands over to HBackMainCityMgr. ExitBattle only posts Battle_Exit.
 * DestroyBattleData runs first, so managers, timers and cached battle state are released before
 * the next scene loads.
 */
using System;
using UIFramework;
namespace battle
{
    public class HBattleExitUtil
    {
        /// <summary>
        /// 返回主城
        /// </summary>
        public static void SwitchMainCity()
        {
            // An exception in any step is logged and skips every step after it.
            try
            {
                // 结算
                DestroyBattleData();
                UIManager.Instance.DestoryAllPanel(true);
                PureSingleton<HBattleDataMgr>.instance.IsBattleScene = false;
                PureSingleton<HBattleDataMgr>.instance.IsBattleing = false;
                // 登录页面退出重新登录
                if (UILoginMgr.logoutState)
                {
                    // UILoginMgr.BackMainFinish is the callback for the login route, not this
                    // class's BackMainFinish.
                    PureSingleton<LoadLevelMgr>.instance.LoadLevelAsync("Login", UILoginMgr.BackMainFinish);
                }
                // 回到主城
                else
                {
                    PureSingleton<LoadLevelMgr>.instance.LoadLevelAsync("Main", BackMainFinish);
                    // IsInBattle is cleared only on the main-city route.
                    PureSingleton<UIMainCityUtil>.instance.IsInBattle = false;
                }
                
                
            }
            catch (Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
            }
        }

        private static void BackMainFinish()
        {
            try
            {
                // Runs after the Main scene has loaded: the main city view is opened before the
                // return is announced and HBackMainCityMgr takes over.
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.MainCity);
                MessageCenter.PostMessage(EMessage.Battle_Back_Main_City);
                PureSingleton<HBackMainCityMgr>.instance.BackMainCity();
            }
            catch (Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
            }
        }

        public static void ExitBattle()
        {
            MessageCenter.PostMessage(EMessage.Battle_Exit);
        }

        /// <summary>
        /// 销毁战斗数据
        /// </summary>
        public static void DestroyBattleData()
        {
            try
            {
                // Every manager registered in mgrList is disposed first. HBattleNodeUtil registers
                // itself there, so its cached node table is dropped here.
                PureSingleton<HBattleDataMgr>.instance.mgrList.ForEach(
                    (IDispose iMgr) =>
                    {
                        iMgr.Dispose();
                    });
                // Resets any time scale that was changed during battle back to normal speed.
                UnityEngine.Time.timeScale = 1f;
                HBattleResCache.Clear();
                PureSingleton<HBattleDataMgr>.instance.Clear();
                // Handlers are removed and the timers unregistered before the static fields are
                // set to null, so RemoveTimer still receives the live timer objects.
                HBattleMap.timeMgr.RemoveAllHandler();
                HBattleMap.scaleTimeMgr.RemoveAllHandler();
                TimerManager.RemoveTimer(HBattleMap.timeMgr);
                TimerManager.RemoveTimer(HBattleMap.scaleTimeMgr);
                HBattleMap.timeMgr = null;
                HBattleMap.scaleTimeMgr = null;
            }
            catch (Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
            }
        }
    }
}
