/*
 * UIShopRule is declared empty, with no fields or methods.
 */
using UnityEngine;

public class UIShopRule  {

}
