/// <summary>
/// The kind of touch a weapon gets, one for each PlayScene touch call.
/// </summary>
public enum TouchType { Began, Moved, Ended }
