using System;

namespace Telbedex.Tellato.Api.Exceptions
{
    /// <summary>
    /// The API answered 404 for the requested item.
    /// </summary>
    public class NotFoundException : Exception
    {
    }
}
