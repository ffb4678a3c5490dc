/// <summary>
/// Told by MoveComponent when its move (or bump, fakeMove true) has arrived.
/// </summary>
public interface IMovable {
	void OnMoveComplete(bool fakeMove);
}
