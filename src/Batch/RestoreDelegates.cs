/*
 * Restore callbacks: the failure handler gets a FailReason, and the success handler gets the list
 * of restored features.
 */
using System.Collections.Generic;

namespace Batch
{
    public delegate void RestoreFailedHandler(FailReason reason);
    public delegate void RestoreSuccessHandler(List<Feature> features);
}
