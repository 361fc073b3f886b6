/*
 * Overrides Start to only add an audio source and play the map's background sound.
 */
using UnityEngine;

namespace battle
{
    public class HBattleMapPlotEditor : HBattleMap
    {
        protected override void Start()
        {
			audioSource = gameObject.AddComponent<AudioSource>();
			SoundMgr.instance.PlayBgSound(mapInfo.mapCfg.bgs, true);
        }
    }
}
