using System;
using System.Collections.Generic;

/// <summary>
/// The commands of one turn action. A sequential group runs its commands one after another, each
/// starting when the one before completes; otherwise all start together. The group raises
/// CommandGroupCompleted once every command has completed.
/// </summary>
public class CommandGroup : IDisposable
{
    private readonly List<BaseCommand> _commandList = new List<BaseCommand>();

    public event Action CommandGroupCompleted;

    public List<BaseCommand> CommandList
    {
        get { return _commandList; }
    }

    public bool IsSequential { get; set; }

    public void AddCommand(BaseCommand command)
    {
        _commandList.Add(command);
        command.CommandCompleted += OnCommandCompleted;
    }

    public void Execute()
    {
        if (IsSequential)
        {
            ExecuteNextPending();
        }
        else
        {
            foreach (BaseCommand command in _commandList.ToArray())
            {
                command.Execute();
            }
        }
    }

    /// <summary>
    /// Drives the started commands; called once a frame by the CommandManager.
    /// </summary>
    public void Update()
    {
        foreach (BaseCommand command in _commandList.ToArray())
        {
            if (command.State == ECommandState.Started)
            {
                command.Update();
            }
        }
    }

    public void Dispose()
    {
        foreach (BaseCommand command in _commandList)
        {
            command.CommandCompleted -= OnCommandCompleted;
            command.Dispose();
        }
    }

    private void ExecuteNextPending()
    {
        BaseCommand next = _commandList.Find(c => c.State == ECommandState.Pending);
        if (next != null)
        {
            next.Execute();
        }
    }

    private void OnCommandCompleted()
    {
        if (_commandList.TrueForAll(c => c.State == ECommandState.Completed))
        {
            if (CommandGroupCompleted != null)
            {
                CommandGroupCompleted();
            }
        }
        else if (IsSequential)
        {
            ExecuteNextPending();
        }
    }
}
