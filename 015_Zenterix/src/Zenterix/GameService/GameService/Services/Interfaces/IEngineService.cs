/*
 * Contract for an engine service: it exposes the current engine status, raises an event with the
 * status and three long values, and offers a forced-update check and async update calls.
 */
using System;
using System.Threading.Tasks;
using Zenterix.GameService.GameService.Models;

namespace Zenterix.GameService.GameService.Services.Interfaces
{
    internal interface IEngineService
    {
        EngineStatusEnum EngineStatus { get; }

        event Action<EngineStatusEnum, long, long, long> EngineStatusChanged;

        void Initialize();

        bool IsForceUpdateRequired();

        Task CheckEngineUpdate();

        Task UpdateEngine();

        bool TryGetEngineDownloadState(out long totalSize, out long downloadedSize, out long downloadSpeed);
    }
}
