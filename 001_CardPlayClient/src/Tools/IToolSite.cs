/*
 * Service provider that also holds the currently active tool, which can be replaced.
 */
using System;

namespace CardPlay.Client.Tools {
    public interface IToolSite: IServiceProvider {
        ITool ActiveTool { get; set; }
    }
}
