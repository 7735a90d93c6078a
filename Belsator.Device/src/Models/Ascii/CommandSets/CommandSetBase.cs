/*
 * Maps the command enum values of one protocol version to their handlers, which subclasses supply
 * as two dictionaries. Read handlers are stored as object because each has its own result type,
 * and TryGetReadHandler recovers the typed interface by pattern matching.
 */
using Belsator.Logging;
using System;
using System.Collections.Generic;

namespace Belsator.Device.Models.Ascii.CommandSets
{
    public abstract class CommandSetBase
    {
        public abstract IReadOnlyDictionary<Enum, IWriteCommandHandler> AsciiWriteCommands { get; }
        public abstract IReadOnlyDictionary<Enum, object> AsciiReadCommands { get; }

        public bool TryGetWriteHandler(Enum cmd, out IWriteCommandHandler handler)
        {
            return AsciiWriteCommands.TryGetValue(cmd, out handler);
        }

        public bool TryGetReadHandler<T>(Enum cmd, out IReadCommandHandler<T> handler)
        {
            handler = null;

            // Prüfe, ob Kommando existiert
            if (!AsciiReadCommands.TryGetValue(cmd, out var raw))
            {
                Logger.WriteDebug("Falsches Kommando: " + cmd);
                return false;
            }

            // Prüfe, ob es den richtigen Typ hat
            if (raw is not IReadCommandHandler<T> typedHandler)
            {
                // A handler registered for another result type is rejected like an unknown
                // command, so both cases return false with a null handler.
                Logger.WriteDebug($"Falscher Typ für Kommando '{cmd}': Erwartet '{typeof(IReadCommandHandler<T>)}', gefunden '{raw?.GetType()}'");
                return false;
            }

            // Alles gut – getyptes Handler zurückgeben
            handler = typedHandler;
            return true;
        }
    }
}
