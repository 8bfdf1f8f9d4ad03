/*
 * Contract reporting, as a Boolean, whether a network connection is available.
 */
using System;
namespace KiltaMobiili.AppComponents
{
    public interface INetworkInfo
    {
        Boolean IsConnectionAvailable();
    }
}
