// Stand-in for Master Audio's AudioEventGroup: the game only names the type.
namespace DarkTonic.MasterAudio
{
	public class AudioEventGroup
	{
	}
}
