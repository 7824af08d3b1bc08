//the game's events by EventConstants group, each with the event's name
public class CraftSignal
{
    public string Name;
}

public class PlayerSignal
{
    public string Name;
}

public class InventorySignal
{
    public string Name;
}

public class AttackSignal
{
    public string Name;
}

//any game event, as the EventAggregator passes it on
public class EventAggregatorSignal
{
    public string Name;
}
