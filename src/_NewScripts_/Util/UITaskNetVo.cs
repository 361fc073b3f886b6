using System.Collections.Generic;
///=====================================================
/// 描    述(Description):        任务网络数据类
///=====================================================
public class UITaskNetVo
{
	///=====================================================
	/// 客户端发送信息数据结构-领取一类任务列表
	/// 协议号	2700
	/// TaskType type 任务类型
	/// Boolean all 是否一次获取完
	/// 服务端响应为 UITaskNetVo.GetTaskListSVo
	///=====================================================
	public class GetTaskListCVo
	{
		public TaskType type;
		public bool all;
	}

	///=====================================================
	/// 客户端发送信息数据结构-领取任务奖励
	/// 协议号	2702
	/// int taskId
	/// 服务端响应为 UITaskNetVo.GetTaskRewardSVo
	///=====================================================
	public class GetTaskRewardCVo
	{
		public int taskId;
	}

	///=====================================================
	/// 服务端发送信息数据结构-领取一类任务列表
	/// 协议号	2701
	/// TaskType type 任务类型
	/// List<TaskVo> noviceTasks 任务列表
	///=====================================================
	public class GetTaskListSVo
	{
		public TaskType type;
		/// <summary>
		/// Starts as an empty list.
		/// </summary>
		public List<TaskVo> noviceTasks = new List<TaskVo>();
	}

	///=====================================================
	/// 服务端发送信息数据结构-领取任务奖励
	/// 协议号	2703
	/// int taskId
	///=====================================================
	public class GetTaskRewardSVo : CommonResult
	{
		public int taskId;
	}

	///=====================================================
	/// 服务端推送数据结构-任务完成
	/// 协议号	2704
	/// int taskId
	///=====================================================
	public class PushTaskFinishSVo
	{
		public int taskId;
	}

	///=====================================================
	/// 更新数据
	///=====================================================
	public class TaskVo
	{
		public int taskId;

		/// <summary>
		/// For CrossMainLine this is a main-copy config ID and for ArenaPosition a dan config ID.
		/// For other conditions it is a plain count.
		/// </summary>
		public int currValue;

		/// <summary>
		/// Same meaning as currValue, according to the task's condition type.
		/// </summary>
		public int targetValue;

		public TaskState state;

		/// <summary>
		/// Looked up on every access with no caching, so each use of cfg repeats the config lookup.
		/// </summary>
		public TaskCfg cfg
		{
			get { return BaseCfgHelper<TaskCfgHelper, TaskCfg>.instance.GetCfg(taskId); }
		}
	}

    ///=====================================================
    /// 服务端推送数据结构-任务更新
    /// 协议号	2705
    /// int taskId
    /// int currValue
    ///=====================================================
    public class PushTaskValueSVo
    {
        public int taskId;
        public int currValue;
    }
}
