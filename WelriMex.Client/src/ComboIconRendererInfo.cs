/*
 * Packs one combo icon's card, slot and wheel indices, slot type and slot machine into a
 * RendererInfo, along with a renderer type and animation number.
 */
using WelriMex.Logic;

public class ComboIconRendererInfo : RendererInfo
{
	public ClientMonsterCard monsterCard;
	public int slotIndex;
	public int wheelIndex;
	public SlotType slotType;
	public SlotMachine slotMachine;
	
	public ComboIconRendererInfo(RendererType _rendererType, ClientMonsterCard _monsterCard, int _animationNumber, int _slotIndex, int _wheelIndex, SlotType _slotType, SlotMachine _slotMachine)
	{
		rendererType = _rendererType;
		monsterCard = _monsterCard;
		animationNumber = _animationNumber;
		wheelIndex = _wheelIndex;
		slotIndex = _slotIndex;
		slotType = _slotType;
		slotMachine = _slotMachine;
	}
}
