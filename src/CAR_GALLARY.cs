/// <summary>
/// The part a gallery button plays; GallaryCar switches on it.
/// </summary>
public enum CAR_GALLARY
{
	CAR_NEXT,
	CAR_PREV,
	CAR_BUY,
	CAR_SELECT,
	CAR_Back
}
