/*
 * Routes Open_View and Hide_View messages to per-panel logic objects; InitManager must run before
 * any of these messages are handled. It builds the table by reflection: each concrete class
 * deriving directly from UIBaseLogic<P> is instantiated and keyed by the panel ID whose view path
 * ends in P's class name. A view without a logic object is opened as the panel type found by that
 * name, or logged as an error.
 */
using System;
using System.Collections.Generic;
using UIFramework;

public interface ILogicBase
{
    void Show(EPanelID mPanelId, PanelData mData = null);

    void Hide();

    void Destroy();

    bool IsShow { get; }
}

/// <summary>
/// 界面逻辑管理：每个界面一个逻辑类，响应 Open_View / Hide_View
/// </summary>
public class UILogicManager
{
    private static UILogicManager instance;

    public static UILogicManager Instance
    {
        get { return instance ?? (instance = new UILogicManager()); }
    }

    private readonly Dictionary<EPanelID, ILogicBase> logics = new Dictionary<EPanelID, ILogicBase>();

    public void InitManager()
    {
        // 逻辑类按它的界面类找到界面ID（预制件以界面类命名）
        Dictionary<string, EPanelID> panelIds = new Dictionary<string, EPanelID>();
        // When two IDs share a final path segment, the later one in enum order wins.
        foreach (EPanelID id in Enum.GetValues(typeof(EPanelID)))
        {
            panelIds[PanelName(id)] = id;
        }
        foreach (Type type in typeof(UILogicManager).Assembly.GetTypes())
        {
            Type baseType = type.BaseType;
            EPanelID id;
            // Only direct subclasses match, so a class two levels below UIBaseLogic<> is not
            // registered.
            if (!type.IsAbstract && baseType != null && baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(UIBaseLogic<>)
                && panelIds.TryGetValue(baseType.GetGenericArguments()[0].Name, out id))
            {
                logics[id] = (ILogicBase)Activator.CreateInstance(type);
            }
        }

        MessageCenter.AddMessage<EPanelID>(EMessage.Open_View, OpenView);
        // Open_View is registered both with and without PanelData, so either form of the message
        // opens the view.
        MessageCenter.AddMessage<EPanelID, PanelData>(EMessage.Open_View, OpenView);
        MessageCenter.AddMessage<EPanelID>(EMessage.Hide_View, HideView);
    }

    public ILogicBase GetLogic(EPanelID id)
    {
        ILogicBase logic;
        logics.TryGetValue(id, out logic);
        return logic;
    }

    private void OpenView(EPanelID id)
    {
        OpenView(id, null);
    }

    private void OpenView(EPanelID id, PanelData data)
    {
        ILogicBase logic = GetLogic(id);
        if (logic != null)
        {
            logic.Show(id, data);
            return;
        }
        // Type.GetType with an unqualified name searches only the calling assembly and the core
        // library, so this finds only panel classes with no namespace.
        Type panelType = Type.GetType(PanelName(id));
        if (panelType != null && panelType.IsSubclassOf(typeof(UIBasePanel)))
        {
            UIManager.Instance.ShowPanel(panelType, id, data);
        }
        else
        {
            OutLog.LogError("[UILogicManager] no logic or panel for view id : " + id);
        }
    }

    private void HideView(EPanelID id)
    {
        ILogicBase logic = GetLogic(id);
        if (logic != null)
        {
            logic.Hide();
        }
        else
        {
            UIManager.Instance.ClosePanel(id);
        }
    }

    private static string PanelName(EPanelID id)
    {
        string path = UIViewPath.GetByKey(id);
        // LastIndexOf returns -1 when there is no slash, which keeps the whole path;
        // "UI/Bag/BagPanel" gives "BagPanel".
        return path.Substring(path.LastIndexOf('/') + 1);
    }
}
