namespace Facebook.Unity.Example
{
  using UnityEngine;

  /// <summary>
  /// Test menu that starts a canvas payment for whatever product text was typed in.
  /// </summary>
  class Pay : MenuBase
  {
    /// <summary>
    /// Bound by ref to the text field, so typed text persists across GUI passes.
    /// </summary>
    string payProduct = string.Empty;

    public Pay()
    {
       
    }

    protected override void GetGui()
    {     
      this.LabelAndTextField("Product: ", ref this.payProduct);
      if (this.Button("Call Pay"))
      {
        this.CallFBPay();
      }
      GUILayout.Space(10f);
    }

    private void CallFBPay()
    {
        // Sends the typed product with action "purchaseitem" and quantity 1; the other optional
        // arguments stay null.
        FacebookDelegate<IPayResult> callback = this.HandleResult;

        // Call the /fb.gg/pay endpoint with the required "product" parameter 
        // More info on this particular endpoint can be found here: https://developers.facebook.com/docs/games/payments/products#single-item----product-endpoint
        FB.Canvas.Pay(
            this.payProduct,
            "purchaseitem",
            1,
            null,
            null,
            null,
            null,
            null,
            callback);
    }
  }
}
