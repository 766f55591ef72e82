/*
 * A data store that loads itself from the given path through Load.
 */
namespace WelriMex.Logic
{
	public interface ILogicDataStorage
	{
		void Load(string path);
	}
}
