/*
 * Maps a task state to its status sprite name: Finished and WasGot each have one, while Doing and
 * any other state return an empty name.
 */
using UnityEngine;

using UIFramework;
public class UITaskUtil
{
    public const float CenterX = -60f;

    public static string GetStateIcon(TaskState state)
    {
        switch (state)
        {
            case TaskState.Doing:
                return string.Empty;
            case TaskState.Finished:
                return "感叹号";
            case TaskState.WasGot:
                return "成就-领取-勾";
        }
        return string.Empty;
    }
}
