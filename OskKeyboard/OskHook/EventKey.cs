/*
 * An empty sealed class whose instances EventSet uses as keys.
 */
namespace OskHook
{
	public sealed class EventKey
	{
		#region Constructors
		public EventKey()
		{
		}
		#endregion
	}
}
