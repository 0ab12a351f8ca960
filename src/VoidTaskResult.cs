/*
 * Wraps the outcome of a task that returns nothing, or of a task tied to an input item, as a
 * result object. Each constructor only forwards to its base type, which takes a status, an
 * exception or a task, along with a name and optional index. The sourced variants also keep the
 * input item in Source.
 */
using System;
using System.Threading.Tasks;

namespace ParallelTasks
{
    class VoidTaskResult : TaskResultBase, ITaskResult
    {
        /// <summary>
        /// These are explicit implementations, so they are reachable only through ITaskResult.
        /// Value is always null because there is no return value.
        /// </summary>
        bool ITaskResult.IsVoid => true;
        object ITaskResult.Value => null;

        internal VoidTaskResult(TaskResultStatus status, string name, int? index = default)
            : base(name, index, status)
        { }
        internal VoidTaskResult(Exception exception, string name = null, int? index = default)
            : base(exception, name, index)
        { }
        internal VoidTaskResult(Task task, string name = null, int? index = default)
            : base(task, name, index)
        { }
        /// <summary>
        /// This is the public shortcut for a successful run: the status is fixed to Completed, so
        /// callers give only a name and index.
        /// </summary>
        public VoidTaskResult(string name, int? index)
            : base(name, index, TaskResultStatus.Completed)
        { }
    }

    class TaskResult<TSource, TResult>
        : TaskResult<TResult>, ISourcedTaskResult<TSource, TResult>
    {
        /// <summary>
        /// This is the input item the result belongs to. Every constructor sets it, and it is
        /// read-only afterwards.
        /// </summary>
        public TSource Source { get; }

        internal TaskResult(TSource source, TaskResultStatus status, string name, int? index = default)
            : base(status, name, index)
        {
            Source = source;
        }
        internal TaskResult(TSource source, Exception exception, string name = null, int? index = default)
            : base(exception, name, index)
        {
            Source = source;
        }
        internal TaskResult(TSource source, Task<TResult> task, string name = null, int? index = default)
            : base(task, name, index)
        {
            Source = source;
        }
        /// <summary>
        /// Unlike the other constructors, this one takes a ready value rather than a status,
        /// exception or task.
        /// </summary>
        public TaskResult(TSource source, TResult value, string name, int? index = default)
            : base(value, name, index)
        {
            Source = source;
        }
    }
    class VoidTaskResult<TSource>
        : VoidTaskResult, ISourcedTaskResult<TSource>
    {
        public TSource Source { get; }

        internal VoidTaskResult(TSource source, TaskResultStatus status, string name, int? index = default)
            : base(status, name, index)
        {
            Source = source;
        }
        internal VoidTaskResult(TSource source, Exception exception, string name = null, int? index = default)
            : base(exception, name, index)
        {
            Source = source;
        }
        internal VoidTaskResult(TSource source, Task task, string name = null, int? index = default)
            : base(task, name, index)
        {
            Source = source;
        }
        /// <summary>
        /// base(name, index) resolves to the public VoidTaskResult constructor, so this result is
        /// marked Completed.
        /// </summary>
        public VoidTaskResult(TSource source, string name, int? index)
            : base(name, index)
        {
            Source = source;
        }
    }
}
