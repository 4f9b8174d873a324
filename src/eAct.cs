/// <summary>
/// Battle unit AI state.
/// </summary>
public enum eAct
{
	Act_Walk,
	Act_Attack,
	Act_Wait,
	Act_Back,
	Act_Dead,
}
