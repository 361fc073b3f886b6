/*
 * Holds one battle map row and parses its win arguments and player point strings on demand. The
 * player point lists are parsed once and cached in private fields. The win arguments are parsed
 * again on every call. RandomWeather draws from weatherLimit on each read and also writes the pick
 * into weatherId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Security.Cryptography;


public class MapCfg : ICfg
{
    public int id;

    public string _name;

    public string _description;

	//静态地图
	public string staticMap;

	//动态地图
	public string dynamicMap;

	//胜利条件
	public EWinCondition winCondition;

	//胜利参数
	public string winArg;

	//最大轮数
	public int maxRound;

 	//最大部队数量
	public int maxTroops;

    //能进入的天气列表
    public List<int> weatherLimit = new List<int>();

	//图标
    public string icon;

    public string name
    {
        get { return Language.text(_name); }
    }

    public string description
    {
        get { return Language.text(_description); }
    }

    public string bgs;

    public string playerPointA;

    public string playerPointB;

    /// <summary>
    /// 枚举从1开始。0为随机
    /// </summary>
    public int weatherId;

    public int RandomWeather
    {
        // Random.Range with int bounds excludes the upper bound, so any index from 0 to Count-1
        // can be chosen. An empty weatherLimit makes the list lookup throw.
        get { return weatherId = weatherLimit[UnityEngine.Random.Range(0, weatherLimit.Count)]; }
    }

    public string[] GetWinArg1Or2()
    {
        try
        {
            // "a|b" gives two parts. The catch covers a null winArg and returns an empty array
            // instead.
            return winArg.Split('|');
        }
        catch 
        {
            return new string[0];
        }
    }

    public List<Point2> GetWinArg3()
    {
         // Nothing is cached here, unlike the player point lists, so each call parses winArg
         // again.
         return StringUtil.StringToPoint2(winArg, '|', ',');
    }

    /// <summary>
    /// 玩家A布阵列表
    /// </summary>
    /// <returns></returns>
    public List<Point3> GetPlayerPointA()
    {
        // The ?? assignment parses playerPointA only on the first call, so later changes to the
        // string are not picked up; GetPlayerPointB behaves the same way.
        return _playerPointA ?? (_playerPointA = StringUtil.StringToPoint3(playerPointA, '|', ','));
    }

    /// <summary>
    /// 玩家B布阵列表
    /// </summary>
    /// <returns></returns>
    public List<Point3> GetPlayerPointB()
    {
        return _playerPointB ?? (_playerPointB = StringUtil.StringToPoint3(playerPointB, '|', ','));
    }

    private List<Point3> _playerPointA;

    private List<Point3> _playerPointB;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

    }
}
