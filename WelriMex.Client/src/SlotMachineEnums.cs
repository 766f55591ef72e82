/// <summary>
/// None is 0 and the animation kinds run from 1 to 6.
/// </summary>
public enum SlotMachineAnimationType
{
	None = 0,
	Wheel,
	PayLine,
	Point,
	HighLight,
	ComboIcon,
	Scatter,
}

/// <summary>
/// Count equals 14, the number of clips before it. Keep it last.
/// </summary>
public enum SlotMachineAudioClipType
{
	BGM_Start = 0,
	SFX_Start,
	bt_tabMenu,
	comboEffect1,
	comboEffect2,
	comboEffect3,
	comboEffect4,
	comboEffect5,
	comboEffect6,
	comboEffect7,
	comboEffect8,
	lowCombo,
	feverSet,
	allSpin,
	Count,
}

/// <summary>
/// Timed slot buffs a monster skill puts on the board: fixed slots keep their symbol, locked slots
/// cannot be used.
/// </summary>
public enum SlotMachineBuffType
{
	kInvalid = 0,
	kSlotFix,
	kSlotLock,
}
