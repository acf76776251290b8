/// <summary>
/// How a zombie was killed; the Game scene's zombie mission requires Car.
/// </summary>
public enum ZombieKilledWith
{
	General,
	Car,
	Bullet
}
