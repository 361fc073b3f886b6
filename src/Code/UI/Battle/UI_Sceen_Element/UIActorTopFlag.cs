/*
 * Flag sprite over one actor. Init stores the actor and the kind of flag and picks the sprite for
 * it. Update moves the sprite 0.4 units above the actor's model top in UI space each frame.
 */
using battle;
using UnityEngine;

public class UIActorTopFlagItem : MonoBehaviour
{
    private HBattleActor actor;
    private EActorTopFlag topFlag;
    private UISprite winTopFlag;

    void Awake()
    {
        winTopFlag = transform.GetComponent<UISprite>();
    }

    public UIActorTopFlagItem Init(HBattleActor mActor, EActorTopFlag mTopFlag)
    {
        topFlag = mTopFlag;
        actor = mActor;
        SetFlagStyle();
        return this;
    }

    void SetFlagStyle()
    {
        // A flag kind outside these three keeps the prefab's own sprite.
        switch (topFlag)
        {
            case EActorTopFlag.Kill:
                winTopFlag.spriteName = "标志-击杀";
                break;
            case EActorTopFlag.Protected:
                winTopFlag.spriteName = "标志-保护";
                break;
            case EActorTopFlag.Boss:
                winTopFlag.spriteName = "标志-boss";
                break;
        }
    }

    void Update()
    {
        if (Camera.main != null)
        {
            var v = Camera.main.WorldToScreenPoint(actor.modelTop.position + new Vector3(0, 0.4f, 0));
            v.z = 0;
            v = UICamera.mainCamera.ScreenToWorldPoint(v);
            transform.position = v;
        }
    }
}
