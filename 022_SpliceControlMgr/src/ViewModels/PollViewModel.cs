/*
 * Ends scene polling on the selected wall when a poll timer exists on the shared
 * SplicePaneViewModel. Unlock stops and clears the timer, resets the poll flags and wall image,
 * and clears RollIsSele on existing scenes. It then sends MSG_MAIN_ROLL_OVER with the scene index
 * that was showing last.
 */
using System.Windows;
using Caliburn.Micro;
using DMS.Module;
using Application = System.Windows.Application;

namespace SpliceControlMgr.ViewModels
{
    public class PollViewModel : Colleague
    {
        /// <summary>
        /// 拼控创建的视图模型
        /// </summary>
        private SplicePaneViewModel vm;

        #region 属性

        /// <summary>
        /// 拼控创建的视图模型
        /// </summary>
        public SplicePaneViewModel VM
        {
            get { return vm; }
            set
            {
                vm = value;
                NotifyOfPropertyChange(() => VM);
            }
        }
        #endregion
        public PollViewModel(SplicePaneViewModel Splicepane)
        {
            VM = Splicepane;
        }

        /// <summary>
        /// 解锁
        /// </summary>
        public void Unlock()
        {
            if (VM.PollTimer != null)
            {
                VM.PollTimer.Stop();
                VM.PollTimer = null;

                // PollNum is read before it is reset to 0 further down, so the closing
                // MSG_MAIN_ROLL_OVER carries the last polled scene rather than 0.
                int lastseneindex = VM.PollNum;
                VM.IsStop = true;
                VM.IsStar = false;
                VM.SelectedScreenWall.SpliceWallVM.Poll_Image = null;    //切换墙面图片
                VM.SelectedScreenWall.SpliceWallVM.IsPoll = false;
                VM.PollNum = 0;
                foreach (var scene in VM.SelectedScreenWall.SpliceWallVM.Scenes.SpliceSceneVMList)
                    if (scene.IsExist) scene.RollIsSele = false;
                VM.mediator.SendMessage((int)ConstantMsg.MSG_MAIN_ROLL_OVER, lastseneindex);
            }
        }
    }
}
