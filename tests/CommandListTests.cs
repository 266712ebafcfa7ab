/*
 * Exports a command list to text, loads that text into a second list and pops it back out,
 * checking that the order survives and that an emptied list yields NONE.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CommandListTests
{
    [Fact]
    public void ExportedTextLoadsBackAndPopsInOrderThenNone()
    {
        CommandList source = new GameObject().AddComponent<CommandList>();
        source.list = new List<CommandList.Command> { CommandList.Command.MOVE_FORWARD, CommandList.Command.FIRE_CANNON, CommandList.Command.STOP_MOVING };
        Assert.Equal("1:4:3:", source.ExportCommads());

        CommandList loaded = new GameObject().AddComponent<CommandList>();
        loaded.list = new List<CommandList.Command> { CommandList.Command.FIRE_ROCKET };
        // The leading colons add empty fields, and the FIRE_ROCKET already in the list must be
        // replaced, not kept, for the equality below to hold.
        loaded.SetCommandList("::" + source.ExportCommads());
        Assert.Equal(source.list, loaded.list);

        Assert.Equal(CommandList.Command.MOVE_FORWARD, loaded.PopFirstCommand());
        Assert.Equal(CommandList.Command.FIRE_CANNON, loaded.PopFirstCommand());
        Assert.Equal(CommandList.Command.STOP_MOVING, loaded.PopFirstCommand());
        Assert.Equal(CommandList.Command.NONE, loaded.PopFirstCommand());
    }
}
