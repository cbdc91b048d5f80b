/*
 * Contract to read or replace a completion event handler, log text messages and set an enabled
 * flag.
 */
using System;

namespace ZalvoNix.Interfaces;

public interface IEventNotifier
{
	EventHandler GetCompletedHandler();

	void SetCompletedHandler(EventHandler handler);

	void LogMessage(string message);

	void SetEnabled(bool enabled);
}
