/*
 * Declares global usings that apply to every file of the project, and holds an empty _Imports
 * class whose Execute method does nothing.
 */
global using System.ComponentModel.DataAnnotations;
global using System.Runtime.InteropServices;
global using Microsoft.Extensions.Validation;
using System.Runtime.CompilerServices;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using torrorex.ComponentLibrary;
namespace torrorex.ComponentLibrary
{
    public class _Imports
    {
        protected void Execute()
        {
        }
    }
}
