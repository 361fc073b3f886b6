/*
 * Inspector fields for a test actor: config ID, grid x and y, and direction.
 */
using battle;
using UnityEngine;

public class TestSkillConfigBase : MonoBehaviour
{
    public string 配置ID;
    public int x;
    public int y;
    public EDirection d;
}
