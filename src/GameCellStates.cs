/*
 * Names the possible states of a game cell.
 */
using System;

[Serializable]
public enum GameCellStates : int
{
    /// <summary>
    /// Values count up from zero in declaration order, so EMPTY is 0.
    /// </summary>
    EMPTY,
    PLAYER,
    ENEMY,
    CHEST,
    ROCK,
    HEART,
    DIRT,
    ENEMY2,
    SHRUB,
    LAVA,
    SHOP,
    POUCH,
    GEM2,
    GEM3,
    KEY,
    SHOP2,
    BOSS,
    STONE,
    BOMB,
    ENEMY_2,
    ENEMY3,
    SHOP3,
    ENEMY3_2,
    SHOP4,
    SHOP_2,
    ENEMYPURPLE,
    SPIKE,
    ENEMY5,
    ENEMY5_2,
}
