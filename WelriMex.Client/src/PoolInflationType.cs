/// <summary>
/// Names two pool inflation modes, INCREMENT (0) and DOUBLE (1).
/// </summary>
public enum PoolInflationType
{
	INCREMENT = 0,
	DOUBLE,
}
