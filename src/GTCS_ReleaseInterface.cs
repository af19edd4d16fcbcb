/*
 * Declares one contract method, Relinquish, for implementing types to provide.
 */
using System.Windows.Forms;

public interface GTCS_ReleaseInterface
{
    void Relinquish();
}
