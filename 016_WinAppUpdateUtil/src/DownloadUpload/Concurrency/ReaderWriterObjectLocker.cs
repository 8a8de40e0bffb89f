/*
 * Wraps one ReaderWriterLockSlim so that each lock call enters a mode and returns a Releaser bound
 * to that mode's exit method. Disposing the Releaser exits exactly that mode.
 */
using System;
using System.Threading;

namespace WinApp.UpdateUtil.DownloadUpload.Concurrency
{
    // Read and write locks taken in a using block: the returned object releases the lock.
    public class ReaderWriterObjectLocker
    {
        /// <summary>
        /// SupportsRecursion lets a thread enter a lock it already holds again; each entry needs
        /// its own Dispose.
        /// </summary>
        private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        public IDisposable LockForRead()
        {
            _lock.EnterReadLock();
            return new Releaser(_lock.ExitReadLock);
        }

        public IDisposable LockForWrite()
        {
            _lock.EnterWriteLock();
            return new Releaser(_lock.ExitWriteLock);
        }

        private sealed class Releaser : IDisposable
        {
            private readonly Action _release;

            public Releaser(Action release)
            {
                _release = release;
            }

            public void Dispose()
            {
                _release();
            }
        }
    }
}
