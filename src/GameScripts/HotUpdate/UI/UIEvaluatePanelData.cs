/*
 * Declares the message shapes for card comments: posting one, fetching a page of comments, liking
 * one, and the page response. The outer class derives from MonoBehaviour but only nests these
 * plain classes.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIEvaluateNetVo : MonoBehaviour
{
    public class EvaluateCardCvo
    {
        //英雄基础id
        public int baseId;
        //评论内容
        public string content;
    }
    public class GetEvaluateInfoCVo
    {
        //英雄基础id
        public int baseId;
        //获取评论的页数
        public int page;
    }
    public class OnlikeEvaluateCvo
    {
        //索引id
        public int indexId;
        //被点赞的人的id
        public long playerId;
        //英雄基础id
        public int baseId;
    }
    public class EvaluateVo
    {
        //索引id
        public int indexId;
        //评论内容
        public string content;
        //评论的名字
        public string name;
        //点赞的数量
        public int likeNumber;
        //评论时间
        public long time;
        //玩家id
        public long playerId;
    }

    /// <summary>
    /// One page response holds the top-liked comments, the current page, the indexes the player has
    /// liked and the top comments' indexes, with each list starting empty.
    /// </summary>
    public class GetEvaluateInfoSVo:CommonResult
    {
        //点赞最多的3个评论
        public List<EvaluateVo> topThreeList = new List<EvaluateVo>();
        //当前页数的评论
        public List<EvaluateVo> evaluateList = new List<EvaluateVo>();
        //玩家本人已经点赞了的评论id
        public List<int> linedIndexList = new List<int>();
        //点赞最多的评论索引
        public List<int> topThreeIndex = new List<int>();
    }

}
