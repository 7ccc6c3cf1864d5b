/*
 * Completes a TaskCompletionSource from a delegate that reads a SOAP result, turning network
 * failures into a ConnectionException with the generic error text. Subclasses start a call, then
 * pass their task source and the result-reading code to UnpackSafely, or to UnpackSafelyAsync when
 * that code is itself async. A WebException thrown directly or wrapped one level deep is handed to
 * a new ConnectionException; every other exception is set on the task unchanged.
 */
using SyriLio.Exceptions;
using SyriLio.Resources;
using System;
using System.Net;
using System.Threading.Tasks;

namespace SyriLio.Services
{
    public abstract class AbstractSoapService
    {
        /// <summary>
        /// Executes the unwrap action safely.
        /// Most SOAP-Based webservices generate the same exceptions, so this method abstracts them away.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="unwrapAction"></param>
        protected void UnpackSafely<T>(TaskCompletionSource<T> taskSource, Func<T> unwrapAction)
        {
            try
            {
                // The result is set only after unwrapAction returns, so the task stays pending
                // until then.
                T result = unwrapAction.Invoke();
                taskSource.SetResult(result);
            }
            catch (WebException we)
            {
                taskSource.SetException(CreateConnectionException(we));
            }
            catch (Exception ex)
            {
                // Only one level of wrapping is examined, for example an AggregateException around
                // a WebException; a WebException nested deeper is passed on inside its outer
                // exception, unchanged.
                Exception innerException = ex.InnerException;
                if (innerException is WebException we)
                {
                    taskSource.SetException(CreateConnectionException(we));
                }
                else
                {
                    taskSource.SetException(ex);
                }
            }
        }

        /// <summary>
        /// Executes the unwrap action safely.
        /// Most SOAP-Based webservices generate the same exceptions, so this method abstracts them away.
        /// Variant of <see cref="UnpackSafely{T}(TaskCompletionSource{T}, Func{T})"/> that expects an async action.
        /// </summary>
        /// <typeparam name="T">The parameter's type.</typeparam>
        /// <param name="taskSource">The task source (returned by following the TPL pattern).</param>
        /// <param name="unwrapAction">The unwrap action to perform.</param>
        protected async Task UnpackSafelyAsync<T>(TaskCompletionSource<T> taskSource, Func<Task<T>> unwrapAction)
        {
            try
            {
                // Awaiting the delegate's task means its exceptions arrive here already taken out
                // of any AggregateException.
                T result = await unwrapAction.Invoke();
                taskSource.SetResult(result);
            }
            catch (WebException we)
            {
                taskSource.SetException(CreateConnectionException(we));
            }
            catch (Exception ex)
            {
                Exception innerException = ex.InnerException;
                if (innerException is WebException we)
                {
                    taskSource.SetException(CreateConnectionException(we));
                }
                else
                {
                    taskSource.SetException(ex);
                }
            }
        }

        private ConnectionException CreateConnectionException(WebException ex)
        {
            // The WebException is given to the ConnectionException constructor together with the
            // shared generic message.
            return new ConnectionException(StringResources.ExceptionGenericError, ex);
        }
    }
}
