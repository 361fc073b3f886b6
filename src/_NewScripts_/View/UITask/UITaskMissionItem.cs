/*
 * One cell of the achievement task grid. It shows a task's name and state sprite, and swaps
 * between a Selected and a Normal child object. Selecting a cell, by click or when UpdateItem
 * finds the panel's current selection, writes the task into the owning UITaskMissionPanel's
 * OnSelect; that setter deselects the previous cell and redraws the details.
 */
using UnityEngine;
using UIFramework;

public class UITaskMissionItem : GridPartItem, IDispose
{
    internal UITaskNetVo.TaskVo task;

    private GameObject Selected;
    private GameObject Normal;
    private UILabel MissionName;
    private UISprite Signal;

    public UITaskMissionItem() { }
    public UITaskMissionItem(GameObject go, UITaskMissionPanel parent)
    {
        OnBindItemElements(go, parent);
    }

    /// <summary>
    /// Setting true hands task to the panel, so UpdateItem must have set task first. Setting false
    /// only swaps the visuals and leaves the panel's selection unchanged.
    /// </summary>
    internal bool IsSelect
    {
        get { return Selected.activeSelf; }
        set
        {
            Selected.SetActive(value);
            Normal.SetActive(!value);
            if (value)
            {
                UITaskMissionPanel panel = parentPanel as UITaskMissionPanel;
                panel.OnSelect = task;
            }
        }
    }

    #region 重写的一方法

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        // The index is appended so each cell gets its own object name.
        go.name = "Guide_Achievement_TaskItem" + index;
        Selected = GameObjectUtil.FindChild(go, "Selected");
        Normal = GameObjectUtil.FindChild(go, "Normal");
        widget = Normal.GetComponent<UIWidget>();
        MissionName = GameObjectUtil.FindChildComponent<UILabel>(go, "MissionName");
        Signal = GameObjectUtil.FindChildComponent<UISprite>(go, "Signal");
        //绑定点击方法
        MyEventListener.Get(go).onClick = (g) =>
      {
          if (!IsSelect)
          {
              IsSelect = true;
          }
      };
    }

    protected override bool GetVisible()
    {
        // Visibility follows whichever child is active; when the cell is selected, the Selected
        // child's UIWidget is checked instead.
        if (Normal.activeSelf)
        {
            return base.GetVisible();
        }
        else
        {
            return Selected.GetComponent<UIWidget>().isVisible;
        }
    }

    public override void UpdateItem(object itemData)
    {
        UITaskNetVo.TaskVo taskVo = itemData as UITaskNetVo.TaskVo;
        UpdateItem(taskVo);
    }
    #endregion
    internal void UpdateItem(UITaskNetVo.TaskVo taskVo)
    {
        task = taskVo;
        MissionName.text = taskVo.cfg.Name;
        Signal.spriteName = UITaskUtil.GetStateIcon(taskVo.state);

        UITaskMissionPanel panel = parentPanel as UITaskMissionPanel;
        // With no current selection, the cell keeps its earlier selected look. RefreshAll selects
        // the first cell one frame later.
        if (panel.OnSelect != null)
        {
            IsSelect = panel.OnSelect.taskId == task.taskId;
        }
    }

    internal void RefreshData()
    {
        // Redraws only the state sprite, from the task object already held; the name is left as it
        // is.
        Signal.spriteName = UITaskUtil.GetStateIcon(task.state);
    }

    public void Dispose()
    {
    }
}
