/*
 * Lets an item expose a read-write expanded or collapsed flag.
 */
namespace Telbedex.Tellato.Shared.Interfaces
{
	public interface IExpandable
	{
		bool Expanded { get; set; }
	}
}
