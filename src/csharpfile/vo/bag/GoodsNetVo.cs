/*
 * Message payloads for bag traffic. Types ending in CVo go from client to server: compound, a
 * batch sell and use. Types ending in SVo come from the server: result codes, a deletion, the full
 * goods list and a single-goods change. They are plain field holders with no behaviour.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 
/// CV: 客户端发送信息      SV: 服务端发送信息
/// </summary>
public class GoodsNetVo {
   #region 客户端------》服务器

   public class CompoundGoodsCVo {
      public int targetGoodsId;
      public int targetNum;
   }

   public class SellGoodsCVo {
      /// <summary>
      /// Starts empty so entries can be added directly, and one request can sell several item
      /// kinds, each with its own count.
      /// </summary>
      public List<SellGoods> sellGoods = new List<SellGoods>();

      public class SellGoods {
         public int itemId;
         public int count;

         public SellGoods( int itemID , int count ) {
            this.itemId = itemID;
            this.count = count;
         }
      }
   }

   public class UseGoodsCVo {
      public int itemId;
      public int count;
   }
   #endregion

   #region 服务器---------》客户端
   public class CompoundGoodsSVo {
      public EResultCode result;
   }

   public class DeleteGoodsSVo {
      public int deleteId;
      public int type;
      public GameType.GetWayType wayType;
   }

   public class GoodsListSVo {
      public EResultCode result;
      public List<GoodsSVo> goods;
   }

   public class SellGoodsSVo {
      public EResultCode result;
   }

   public class UseGoodsSVo {
      public EResultCode result;
   }

   public class GoodsChangeSVo {
      public GameType.GetWayType wayType;
      public int goodsId;
      public int goodsNum;
   }
   
   #endregion
}
