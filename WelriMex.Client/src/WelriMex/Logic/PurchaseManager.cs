/*
 * Purchase package kinds, purchase store platforms and device platforms, each with kInvalid as 0
 * and two members after it.
 */
namespace WelriMex.Logic
{
	public enum PurchasePackageType
	{
		kInvalid = 0,
		kStoreProduct,					// 단독 상품
		kStorePackage,					// 묶음 상품
	};

	public enum PurchasePlatformType
	{
		kInvalid = 0,
		kGoogle,
		kApple,
	};

	public enum DevicePlatformType
	{
		kInvalid = 0,
		kAndroid,
		kIphone,
	};
}
