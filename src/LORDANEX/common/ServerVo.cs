/*
 * One server entry; state 0 gets the maintenance label, and a nonzero test keeps it out of the
 * list.
 */
using UnityEngine;

public class ServerVo
{
    public int id;
    public string name;
    public string ip;
    public int port;
    public int connections;
    public int maxconnections;
    public int state;
    public int test;                                        //测试服页面屏蔽
}
