/*
 * Shop hub view that opens and closes as a UIBase screen of type kShop; its buttons play a click
 * sound and then close the view, open the currency shop or open the monster gacha view, while the
 * package button only plays the sound.
 */
using PelbeLor.Library;

public class UINormalShop : UIBase {
    public override void Initialize() {
        // Only sets the initialized flag; no fields need setup.
        m_isInitialized = true;
    }

    public override void Dispose() {
    }

    public override void Open() {
        checkInitialize();

        gameObject.SetActive(true);
    }

    public override void Display(int type = 0) {
        base.Display(type);
    }

    public override void Close() {
        gameObject.SetActive(false);

        // The closed event is sent after the object is hidden.
        SendClosedEvent();
    }

    public override bool OnBackPressed() {
        return base.OnBackPressed();
    }

    public override UIType GetUIType() {
        return UIType.kShop;
    }

    public void OnClickCloseViewButton() {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        Close();
    }

    public void OnClickMainViewCloseButton() {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        Close();
    }

    public void OnClickMainViewCurrencyShopButton() {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        UIShopCurrency currencyShop = TMonoSingleton<UIManager>.Instance.Open(UIType.kCurrency) as UIShopCurrency;
        // Tab 0 is selected here; the gacha shop component sends gold and other currency
        // shortfalls to tabs 3 and 2.
        currencyShop.OnTab(0);
    }

    public void OnClickMainViewNormalShopButton() {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));

        TMonoSingleton<UIManager>.Instance.Open(UIType.kMonsterGacha);
    }

    public void OnClickMainViewPackageShopButton() {
        TMonoSingleton<SoundManager>.Instance.PlaySFX(DCAudioClipBox.GetAudioClip(LobbyAudioClipType.bt_smallButton));
    }
}
