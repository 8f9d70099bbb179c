/// <summary>
/// Declares an empty internal class that has no fields, methods or behaviour.
/// </summary>
internal class en {
}
