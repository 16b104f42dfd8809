/// <summary>
/// Where in the room a menu item may be placed.
/// </summary>
public enum RoomPosition
{
    WallAndFloor,
    WallNoMid,
    Floor,
    Ceiling,
    WallTile,
    FloorCarpet
}
