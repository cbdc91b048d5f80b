/*
 * Contract for reading a status as a string and setting an enabled flag on or off.
 */
namespace ZalvoNix.Interfaces;

public interface IStatusToggle
{
	string GetStatus();

	void SetEnabled(bool enabled);
}
