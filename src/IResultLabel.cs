/*
 * Contract for a result label that can slam in, fade in or hide, and that raises an event once it
 * has finished showing. Every method defaults to Animate.
 */
using System;

public interface IResultLabel
{
    event Action hasCompletedShowingEvent;
    void showSlamIn(ResultLabelDisplayOption _option = ResultLabelDisplayOption.Animate);
    void showFadeIn(ResultLabelDisplayOption _option = ResultLabelDisplayOption.Animate);
    void hide(ResultLabelDisplayOption _option = ResultLabelDisplayOption.Animate);
}
