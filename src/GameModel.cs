public enum GameModel
{
	ADVENTURE,
	ENDLESS
}
