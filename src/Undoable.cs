/// <summary>
/// Interface requiring implementers to provide parameterless Record and Undo methods.
/// </summary>
public interface Undoable {
    void Record();
    void Undo();
}
