/*
 * Contract for an activation call that is kept apart from setting the enabled flag.
 */
namespace ZalvoNix.Interfaces;

public interface IToggleable
{
	void Activate();

	void SetEnabled(bool enabled);
}
