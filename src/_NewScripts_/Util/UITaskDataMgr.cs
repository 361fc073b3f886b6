/*
 * Holds the client's task lists for each TaskType and keeps them in step with server data. SetData
 * replaces a whole list. SetTaskValue, SetTaskIsFinished and SetTaskIsGot each change one task,
 * found by id after its type is looked up in the task config. For NoviceWelfare, Achievement and
 * EveryDay, every change posts a type-specific message through MessageCenter, and every change
 * except a progress update also posts that type's red-point check. The HavePoint methods answer
 * whether any task of a type is Finished. The instance registers itself with DisposeDataMgr when
 * constructed, and Dispose empties the dictionary.
 */
using UnityEngine;
using Google.FlatBuffers;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;

///=====================================================
/// 描    述(Description):        任务数据管理器
///=====================================================
using UIFramework;
public class UITaskDataMgr : PureSingleton<UITaskDataMgr>, IDispose
{

    ///=====================================================
    /// 任务数据
    ///=====================================================
    public Dictionary<TaskType, List<UITaskNetVo.TaskVo>> TaskDic = new Dictionary<TaskType, List<UITaskNetVo.TaskVo>>();

    public UITaskDataMgr()
    {
        // Registers this manager with DisposeDataMgr, which is given the object so it can be
        // disposed from there.
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }
    ///=====================================================
    ///
    ///
    ///
    ///
    /// 设置类型下的所有数据
    ///
    ///
    ///
    ///
    ///=====================================================
    public void SetData(TaskType type, List<UITaskNetVo.TaskVo> data)
    {

        // An existing list is overwritten, not merged, so tasks missing from the new data are
        // gone.
        if (TaskDic.ContainsKey(type))
        {
            TaskDic[type] = data;
        }
        else
        {
            TaskDic.Add(type, data);
        }

        switch (type)
        {
            case TaskType.NoviceWelfare:
                MessageCenter.PostMessage(EMessage.Welfare_GetNoviceInfo);
                MessageCenter.PostMessage(EMessage.RedPoint_Novice_Check);
                break;
            case TaskType.Achievement:
                MessageCenter.PostMessage(EMessage.Achievement_GetInfo);
                MessageCenter.PostMessage(EMessage.RedPoint_Achievement_Check);
                break;
            case TaskType.EveryDay:
                // Drops claimed daily tasks from the stored list, which is the same object as
                // data, so claimed daily tasks are not kept. SetTaskIsGot follows the same rule.
                TaskDic[type].RemoveAll(a => { return a.state == TaskState.WasGot; });
                MessageCenter.PostMessage(EMessage.EveryDay_GetInfo);
                MessageCenter.PostMessage(EMessage.RedPoint_EveryDay_Check);
                break;
            default:
                break;
        }
    }

    ///<summary>
    /// 获取数据
    ///</summary>
    public List<UITaskNetVo.TaskVo> this[TaskType type]
    {
        // Throws KeyNotFoundException if SetData has not stored this type yet. UITaskMissionPanel
        // reads the Achievement list through this indexer.
        get { return TaskDic[type]; }
    }

    ///=====================================================
    ///
    ///
    ///
    ///
    /// 任务奖励已领取
    ///
    ///
    ///
    ///
    ///=====================================================
    internal void SetTaskIsGot(int taskID)
    {
        // The type comes from the task config, and TaskDic[type] is used without a ContainsKey
        // check, so SetData must already have stored the list for that type.
        TaskType type = BaseCfgHelper<TaskCfgHelper, TaskCfg>.instance.GetCfg(taskID).type;
        switch (type)
        {
            case TaskType.NoviceWelfare://新手福利 
                // Novice tasks stay in the list and are only marked WasGot, so they can still show
                // the claimed sprite.
                TaskDic[type].Find(a => a.taskId == taskID).state = TaskState.WasGot;

                MessageCenter.PostMessage(EMessage.Welfare_Novice_GetReward, taskID);
                MessageCenter.PostMessage(EMessage.RedPoint_Novice_Check);
                break;
            case TaskType.Achievement://成就
                // Looks for a config whose preTaskId is this task, which is the next step of an
                // achievement chain. For example, if task 101 is claimed and task 102 has
                // preTaskId 101, task 101 is removed and a new Achievement list is requested. If
                // no task follows 101, it stays in the list as WasGot.
                TaskCfg GetNextTaskCfg = BaseCfgHelper<TaskCfgHelper, TaskCfg>.instance.GetAllCfg().Find(a => a.preTaskId == taskID);
                if (GetNextTaskCfg == null)//不存在下一成就
                {
                    TaskDic[type].Find(a => a.taskId == taskID).state = TaskState.WasGot;
                }
                else
                {
                    int index = TaskDic[type].FindIndex(a => a.taskId == taskID);
                    TaskDic[type].RemoveAt(index);

                    UITaskRequest.GetTaskList(TaskType.Achievement, false);
                }
                MessageCenter.PostMessage(EMessage.Achievement_GetReward, taskID);
                MessageCenter.PostMessage(EMessage.RedPoint_Achievement_Check);
                break;
            case TaskType.EveryDay://活动
                // Daily tasks are removed outright once claimed, matching the WasGot filter in
                // SetData.
                TaskDic[type].RemoveAll(a => a.taskId == taskID);
                MessageCenter.PostMessage(EMessage.EveryDay_GetReward, taskID);
                MessageCenter.PostMessage(EMessage.RedPoint_EveryDay_Check);
                break;
            default:
                break;
        }
    }

    ///=====================================================
    ///
    ///
    ///
    ///
    /// 任务完成
    ///
    ///
    ///
    ///
    ///=====================================================
    internal void SetTaskIsFinished(int taskID)
    {
        TaskType type = BaseCfgHelper<TaskCfgHelper, TaskCfg>.instance.GetCfg(taskID).type;
        // An update for a type whose list was never loaded is ignored.
        if (!TaskDic.ContainsKey(type))
        {
            return;
        }
        UITaskNetVo.TaskVo curTaskVo = TaskDic[type].Find(a => a.taskId == taskID);
        // A task id that is not in the loaded list is logged as a warning and ignored instead of
        // throwing.
        if (curTaskVo == null)
        {
            Debug.LogWarning("curTaskID can't find task.task ID = " + taskID);
            return;
        }
        curTaskVo.state = TaskState.Finished;
        switch (type)
        {
            case TaskType.NoviceWelfare://新手福利 
                MessageCenter.PostMessage(EMessage.Welfare_Novice_IsFinished, taskID);
                MessageCenter.PostMessage(EMessage.RedPoint_Novice_Check);
                break;
            case TaskType.Achievement://成就
                // Only achievement completions also run the guide check, before the view messages
                // are posted.
                PureSingleton<UIGuideDataMgr>.instance.CheckGuide(taskID);
                MessageCenter.PostMessage(EMessage.Achievement_IsFinished, taskID);
                MessageCenter.PostMessage(EMessage.RedPoint_Achievement_Check);
                break;
            case TaskType.EveryDay://活动
                MessageCenter.PostMessage(EMessage.EveryDay_IsFinished, taskID);
                MessageCenter.PostMessage(EMessage.RedPoint_EveryDay_Check);
                break;
            default:
                break;
        }
    }

    ///=====================================================
    ///
    ///
    ///
    ///
    /// 设置任务变化
    ///
    ///
    ///
    ///
    ///=====================================================
    internal void SetTaskValue(int taskID, int value)
    {
        TaskType type = BaseCfgHelper<TaskCfgHelper, TaskCfg>.instance.GetCfg(taskID).type;
        if (!TaskDic.ContainsKey(type))
        {
            return;
        }
        var curTaskVo = TaskDic[type].Find(a => a.taskId == taskID);
        if (curTaskVo == null)
        {
            OutLog.Log("curTaskID can't find task. when task id = " + taskID);
            return;
        }
        // Only progress is replaced; the state is left alone. Within this class, state changes
        // only through SetTaskIsFinished and SetTaskIsGot, which is why no red-point check is
        // posted here.
        curTaskVo.currValue = value;

        switch (type)
        {
            case TaskType.NoviceWelfare://新手福利 
                MessageCenter.PostMessage(EMessage.Welfare_Novice_ValueChange, taskID);
                break;
            case TaskType.Achievement://成就
                MessageCenter.PostMessage(EMessage.Achievement_ValueChange, taskID);
                break;
            case TaskType.EveryDay://活动
                MessageCenter.PostMessage(EMessage.EveryDay_ValueChange, taskID);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Returns true as soon as one novice task is Finished (its reward can be claimed). Returns
    /// false when the type was never loaded or its list is empty.
    /// </summary>
    internal bool NoviceHavePoint()
    {
        if (!TaskDic.ContainsKey(TaskType.NoviceWelfare))
        {
            return false;
        }
        else
        {
            List<UITaskNetVo.TaskVo> taskDataList = TaskDic[TaskType.NoviceWelfare];
            int TaskCount = taskDataList.Count;
            for (int index = 0; index < TaskCount; index++)
            {
                if (taskDataList[index].state == TaskState.Finished) { return true; }
            }
        }
        return false;
    }

    /// <summary>
    /// Same test as NoviceHavePoint, applied to the Achievement list.
    /// </summary>
    internal bool AchievementHavePoint()
    {
        if (!TaskDic.ContainsKey(TaskType.Achievement))
        {
            return false;
        }
        else
        {
            List<UITaskNetVo.TaskVo> taskDataList = TaskDic[TaskType.Achievement];
            int TaskCount = taskDataList.Count;
            for (int index = 0; index < TaskCount; index++)
            {
                if (taskDataList[index].state == TaskState.Finished) { return true; }
            }
        }
        return false;
    }

    public void Dispose()
    {
        // Drops every type's list. Afterwards the HavePoint methods return false and the indexer
        // throws until SetData runs again.
        TaskDic.Clear();
    }

    /// <summary>
    /// Same test as NoviceHavePoint, applied to the EveryDay list.
    /// </summary>
    internal bool EveryDayHavePoint()
    {
        if (!TaskDic.ContainsKey(TaskType.EveryDay))
        {
            return false;
        }
        else
        {
            List<UITaskNetVo.TaskVo> taskDataList = TaskDic[TaskType.EveryDay];
            int TaskCount = taskDataList.Count;
            for (int index = 0; index < TaskCount; index++)
            {
                if (taskDataList[index].state == TaskState.Finished) { return true; }
            }
        }
        return false;
    }
}
