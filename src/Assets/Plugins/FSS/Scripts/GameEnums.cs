/// <summary>
/// Shared enums for AI state, screen alignment, navigation view and target movement.
/// </summary>
public enum AIState
{
	Idle,
	Patrol,
	Attacking,
	TurnPosition
}

public enum Alignment
{
	None,
	LeftTop,
	RightTop,
	LeftBot,
	RightBot,
	MiddleTop,
	MiddleBot
}

public enum NavMode
{
	Third,
	Cockpit,
	None
}

public enum TargetBehavior
{
	Static,
	Moving,
	Flying
}
