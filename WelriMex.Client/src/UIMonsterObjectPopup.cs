/*
 * A popup that loads a monster prefab from an asset bundle and instantiates it under m_parent. It
 * starts the prefab's idle animation if it has an Animator, hides its shadow child and registers
 * it for sprite sorting. The cancel button reports index 0 to the base class. Destroying the popup
 * destroys the instance and then unloads unused assets.
 */
using UnityEngine;


using PelbeLor.Library;

using WelriMex.Logic;

public class UIMonsterObjectPopup : UIPopupBase
{
    [SerializeField]
    private Transform m_parent;

    private GameObject m_monsterObject;
    
    public void DrawPopup(string assetName, string monsterTextureName)
    {
        generateMonster(assetName, monsterTextureName);
    }

    private void generateMonster(string assetName, string prefabName)
    {
        var monster = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<GameObject>(assetName, prefabName);

        m_monsterObject = InstantiationHelper.Instantiate(monster, m_parent, true);

        var animatior = m_monsterObject.GetComponent<Animator>();

        if(null != animatior)
        {
            animatior.Play("kIdle", 0, 0f);
        }

        disableMonsterShadowObject(m_monsterObject);
        SortMonsterSprites(m_monsterObject);
    }

    private void disableMonsterShadowObject(GameObject monsterObject)
    {
        // FindChild looks only at direct children named cha_shadow; if none exists, nothing is
        // hidden.
        var shadow = monsterObject.transform.FindChild("cha_shadow");

        if(null != shadow)
        {
            shadow.gameObject.SetActive(false);
        }
    }
    
    private void SortMonsterSprites(GameObject monsterObject)
    {
        // The minimum order is set before the object is pushed, and Initialize runs only after the
        // push.
        TMonoSingleton<SpriteSortingManager>.Instance.SetMinimumSortingOrder(301);
        TMonoSingleton<SpriteSortingManager>.Instance.PushEnd(monsterObject, SpriteSortingManager.SortingType.kZ);

        TMonoSingleton<SpriteSortingManager>.Instance.Initialize();
    }
    
    // button callback

    public void CancelButtonClicked()
    {
        buttonClickEvent(0, true);
    }

    // monobehaviour

    private void OnDestroy()
    {
        DestroyImmediate(m_monsterObject);

        // Unloading comes after the destroy, so assets used only by this monster can be freed.
        Resources.UnloadUnusedAssets();
    }
}
