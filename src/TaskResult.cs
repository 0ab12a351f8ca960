/*
 * Describes the outcome of a piece of work as a status, an optional name and index, an exception
 * on failure and, for valued results, the value. TaskResultBase holds the shared fields and offers
 * three ways to fill them: a given status, an exception that forces Failed, or a finished task
 * whose state picks the status. TaskResult<TResult> adds the value and exposes it through
 * ITaskResult as object, reporting itself as not void. The sourced interfaces let a result also
 * carry the input it was made from.
 */
using System;
using System.Threading.Tasks;

namespace ParallelTasks
{
    enum TaskResultStatus { Completed, Failed, Canceled }

    /// <summary>
    /// Common face of void and valued results.
    /// </summary>
    interface ITaskResult
    {
        bool IsVoid { get; }
        object Value { get; }
        string Name { get; }
        int? Index { get; }
        TaskResultStatus Status { get; }
        Exception Exception { get; }
    }

    interface ISourcedTaskResult<TSource> : ITaskResult
    {
        TSource Source { get; }
    }

    interface ISourcedTaskResult<TSource, TResult> : ISourcedTaskResult<TSource>
    {
        new TResult Value { get; }
    }

    abstract class TaskResultBase
    {
        public string Name { get; }
        public int? Index { get; }
        public TaskResultStatus Status { get; }
        public Exception Exception { get; }

        protected TaskResultBase(string name, int? index, TaskResultStatus status)
        {
            Name = name;
            Index = index;
            Status = status;
        }
        protected TaskResultBase(Exception exception, string name, int? index)
            : this(name, index, TaskResultStatus.Failed)
        {
            Exception = exception;
        }
        /// <summary>
        /// Status comes from the finished task; a fault keeps the work's own exception.
        /// </summary>
        protected TaskResultBase(Task task, string name, int? index)
            : this(name, index, task.IsFaulted ? TaskResultStatus.Failed
                : task.IsCanceled ? TaskResultStatus.Canceled : TaskResultStatus.Completed)
        {
            // Task.Exception is an AggregateException, so the first inner exception is kept; it is
            // null for completed or canceled tasks.
            Exception = task.Exception?.InnerException;
        }
    }

    /// <summary>
    /// Valued result; Value is set only when the work completed.
    /// </summary>
    class TaskResult<TResult> : TaskResultBase, ITaskResult
    {
        public TResult Value { get; }
        bool ITaskResult.IsVoid => false;
        object ITaskResult.Value => Value;

        internal TaskResult(TaskResultStatus status, string name, int? index = default)
            : base(name, index, status)
        { }
        internal TaskResult(Exception exception, string name = null, int? index = default)
            : base(exception, name, index)
        { }
        internal TaskResult(Task<TResult> task, string name = null, int? index = default)
            : base(task, name, index)
        {
            // The task is expected to be finished, since a running one counts as Completed here;
            // Result is read only when Completed because it throws on faulted or canceled tasks,
            // so other statuses leave Value at default.
            if (Status == TaskResultStatus.Completed)
                Value = task.Result;
        }
        public TaskResult(TResult value, string name, int? index = default)
            : base(name, index, TaskResultStatus.Completed)
        {
            Value = value;
        }
    }
}
