/// <summary>
/// Tween targets and easing styles; SpriteTween and FEntityTween each pair a tween id with the
/// property it drives.
/// </summary>
public enum TweenProperty
{
    position,
    additivePosition,
    scale,
    child_rot,
    rgb,
    alpha,
    child_scale,
    local_rot,
    child_and_local_rot,
    child_and_local_scale
}

public enum TweenStyle
{
    linear,
    in_out_quad,
    in_quad,
    out_quad,
    in_out_cubic,
    out_bounce,
    ease_in_back,
    ease_out_back,
    ease_in_out_back,
    out_elastic
}

public struct SpriteTween
{
    public int tweenId;
    public TweenProperty property;
    public bool removeSpriteAfterTween;
}
