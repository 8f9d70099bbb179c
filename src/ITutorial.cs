/*
 * Contract for a tutorial that exposes only an event, raised whenever a tutorial task is
 * completed.
 */
using System;

public interface ITutorial
{
    event Action taskCompletedEvent;
}
