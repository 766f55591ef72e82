namespace WelriMex.Logic
{
	/// <summary>
	/// straight is 1, downDiagonal is 2 and upDiagonal is 3.
	/// </summary>
	public enum PayLineType
	{
		None = 0,
		straight,					// 직선
		downDiagonal,				// 하대각선
		upDiagonal,					// 상대각선
	}
}
