using UnityEngine;
using PelbeLor.Library;

public class DungeonOutroProcessor : IStateProcessor
{
	#region Functions.
	private DungeonOutroProcessor() {
		
	} // end default constructor
	
	public DungeonOutroProcessor(Dungeon parent) {
		m_parent = parent;
	} // end constructor	
	
	/// <summary>
	/// Clears the dungeon and all renderers and effects before closing every UI, so only the result
	/// screen is left open.
	/// </summary>
	public void Begin () {
        TMonoSingleton<DungeonManager>.Instance.ClearDungeon();
        TMonoSingleton<RendererManager>.Instance.Clear();
        TMonoSingleton<EffectManager>.Instance.Clear();

        TMonoSingleton<UIManager>.Instance.CloseAll();
        TMonoSingleton<UIManager>.Instance.Open(UIType.kResult);
	} // end Begin
	
	public void Update (float dt) {
	} // end Update
	
	public void End () {
		
	} // end End
	
	public bool IsInterruptable () {
		// @see IsInterruptable.
		return true;
	} // end IsInterruptable
	
	public void Pause (float time) {
		
	} // end Pause
	#endregion
	
	#region Members.
	private Dungeon m_parent;
	#endregion
} // end class
