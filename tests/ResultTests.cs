/*
 * Checks, through the shared interfaces, which status, value, exception, name, index and source
 * each way of building a result reports: direct values, finished tasks, exceptions and given
 * statuses. Each test packs the reported fields into a tuple and compares it with the expected
 * tuple in one assertion.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ParallelTasks;
using Xunit;

public class ResultTests
{
    /// <summary>
    /// One shared instance, so the assertions can check that the very same exception object is
    /// reported rather than a wrapper.
    /// </summary>
    static readonly Exception Error = new InvalidOperationException();
    const TaskResultStatus Completed = TaskResultStatus.Completed, Failed = TaskResultStatus.Failed;

    [Fact]
    public void VoidIsCompleted()
    {
        ITaskResult r = new VoidTaskResult("n", 1);
        Assert.Equal((true, null, Completed, "n", 1), (r.IsVoid, r.Value, r.Status, r.Name, r.Index));
    }

    [Fact]
    public void ValuedKeepsSource()
    {
        ISourcedTaskResult<string, string> r = new TaskResult<string, string>("s", "v", "n", 2);
        Assert.Equal((false, "v", "s", Completed), (r.IsVoid, r.Value, r.Source, r.Status));
    }

    [Fact]
    public void FromFinishedTask()
    {
        ISourcedTaskResult<string, string> ran = new TaskResult<string, string>("s", Task.FromResult("v"));
        ISourcedTaskResult<string> threw = new TaskResult<string, string>("s", Task.FromException<string>(Error));
        ISourcedTaskResult<string> voidThrew = new VoidTaskResult<string>("s", Task.FromException(Error));
        // A token created already canceled lets FromCanceled produce a canceled task.
        ITaskResult canceled = new VoidTaskResult(Task.FromCanceled(new CancellationToken(true)));
        Assert.Equal((Completed, "v", "s"), (ran.Status, ran.Value, ran.Source));
        // The faulted task's exception comes back unwrapped, equal to Error, and Value stays null.
        Assert.Equal((Failed, Error, null, "s"), (threw.Status, threw.Exception, threw.Value, threw.Source));
        Assert.Equal((Failed, Error, "s"), (voidThrew.Status, voidThrew.Exception, voidThrew.Source));
        Assert.Equal(TaskResultStatus.Canceled, canceled.Status);
    }

    [Fact]
    public void FailedFromException()
    {
        ISourcedTaskResult<string> valued = new TaskResult<string, string>("s", Error);
        ISourcedTaskResult<string> empty = new VoidTaskResult<string>("s", Error);
        foreach (var r in new[] { valued, empty })
            Assert.Equal((Failed, Error, null, "s"), (r.Status, r.Exception, r.Value, r.Source));
    }

    [Fact]
    public void GivenStatus()
    {
        ITaskResult valued = new TaskResult<string, string>("s", TaskResultStatus.Canceled, "n");
        ITaskResult empty = new VoidTaskResult(Failed, "n");
        // A given non-completed status leaves Value at its default, which is null for string.
        Assert.Equal((TaskResultStatus.Canceled, null), (valued.Status, valued.Value));
        Assert.Equal((Failed, null), (empty.Status, empty.Value));
    }
}
