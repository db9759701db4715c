/// <summary>
/// Lists the four states a game can be in: menu, intro, playing and paused.
/// </summary>
internal enum GameState {
    Menu,
    Intro,
    Playing,
    Paused
}
