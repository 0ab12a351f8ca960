/*
 * Starts one task per argument that returns its length or throws for an empty one, then prints
 * each outcome in argument order.
 */
#:project ../src/ParallelTasks.csproj
using ParallelTasks;

var tasks = args.Select(a => Task.Run(() => a.Length > 0 ? a.Length : throw new ArgumentException("empty item"))).ToArray();
for (var i = 0; i < tasks.Length; i++)
{
    // WhenAny waits for the task to finish without rethrowing its fault.
    await Task.WhenAny(tasks[i]);
    ISourcedTaskResult<string> r = new TaskResult<string, int>(args[i], tasks[i], null, i);
    Console.WriteLine($"{r.Index} '{r.Source}' {r.Status}: {r.Exception?.Message ?? r.Value}");
}
