/// <summary>
/// bool 값을 전달하는 콜백.
/// </summary>
/// <param name="value"></param>
public delegate void BoolCallback(bool value);
