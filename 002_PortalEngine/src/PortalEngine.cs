using System;
using System.Reflection;
using System.IO;
using MathWorks.MATLAB.NET.Arrays;
using MathWorks.MATLAB.NET.Utility;

#if SHARED
[assembly: System.Reflection.AssemblyKeyFileAttribute(@"")]
#endif

namespace PortalEngine
{
  /// <summary>
  /// The PortalEngine class provides a CLS compliant interface to the MATLAB
  /// functions of this component.
  /// </summary>
  public class PortalEngine : IDisposable
  {
    #region Constructors

    /// <summary internal= "true">
    /// The static constructor instantiates and initializes the MATLAB Compiler Runtime
    /// instance.
    /// </summary>
    static PortalEngine()
    {
      if (MWMCR.MCRAppInitialized)
      {
        Assembly thisAssembly = Assembly.GetExecutingAssembly();

        string ctfFilePath = thisAssembly.Location;

        int lastDelimiter = ctfFilePath.LastIndexOf(@"\");

        ctfFilePath = ctfFilePath.Remove(lastDelimiter, (ctfFilePath.Length - lastDelimiter));

        string ctfFileName = "PortalEngine.ctf";

        Stream embeddedCtfStream = null;

        String[] resourceStrings = thisAssembly.GetManifestResourceNames();

        foreach (String resourceName in resourceStrings)
        {
          if (resourceName.Contains(ctfFileName))
          {
            embeddedCtfStream = thisAssembly.GetManifestResourceStream(resourceName);
            break;
          }
        }
        mcr = new MWMCR("", ctfFilePath, embeddedCtfStream, true);
      }
      else
      {
        throw new ApplicationException("MWArray assembly could not be initialized");
      }
    }


    /// <summary>
    /// Constructs a new instance of the PortalEngine class.
    /// </summary>
    public PortalEngine()
    {
    }


    #endregion Constructors

    #region Finalize

    /// <summary internal= "true">
    /// Class destructor called by the CLR garbage collector.
    /// </summary>
    ~PortalEngine()
    {
      Dispose(false);
    }


    /// <summary>
    /// Frees the native resources associated with this object
    /// </summary>
    public void Dispose()
    {
      Dispose(true);

      GC.SuppressFinalize(this);
    }

    /// <summary internal= "true">
    /// Internal dispose function
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!disposed)
      {
        disposed = true;
      }
    }

    #endregion Finalize

    #region Methods

    /// <summary>
    /// Provides a single output, 0-input interface to the arreduce MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [out] = arreduce(fun, init_in1, seq)</para>
    /// </remarks>
    public MWArray arreduce()
    {
      return mcr.EvaluateFunction("arreduce", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the arreduce MATLAB function.
    /// </summary>
    /// <param name="fun">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [out] = arreduce(fun, init_in1, seq)</para>
    /// </remarks>
    public MWArray arreduce(MWArray fun)
    {
      return mcr.EvaluateFunction("arreduce", fun);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the arreduce MATLAB function.
    /// </summary>
    /// <param name="fun">Input argument #1</param>
    /// <param name="init_in1">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [out] = arreduce(fun, init_in1, seq)</para>
    /// </remarks>
    public MWArray arreduce(MWArray fun, MWArray init_in1)
    {
      return mcr.EvaluateFunction("arreduce", fun, init_in1);
    }


    /// <summary>
    /// Provides a single output, 3-input interface to the arreduce MATLAB function.
    /// </summary>
    /// <param name="fun">Input argument #1</param>
    /// <param name="init_in1">Input argument #2</param>
    /// <param name="seq">Input argument #3</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [out] = arreduce(fun, init_in1, seq)</para>
    /// </remarks>
    public MWArray arreduce(MWArray fun, MWArray init_in1, MWArray seq)
    {
      return mcr.EvaluateFunction("arreduce", fun, init_in1, seq);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the arreduce MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [out] = arreduce(fun, init_in1, seq)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] arreduce(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "arreduce", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the arreduce MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [out] = arreduce(fun, init_in1, seq)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="fun">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] arreduce(int numArgsOut, MWArray fun)
    {
      return mcr.EvaluateFunction(numArgsOut, "arreduce", fun);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the arreduce MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [out] = arreduce(fun, init_in1, seq)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="fun">Input argument #1</param>
    /// <param name="init_in1">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] arreduce(int numArgsOut, MWArray fun, MWArray init_in1)
    {
      return mcr.EvaluateFunction(numArgsOut, "arreduce", fun, init_in1);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the arreduce MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [out] = arreduce(fun, init_in1, seq)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="fun">Input argument #1</param>
    /// <param name="init_in1">Input argument #2</param>
    /// <param name="seq">Input argument #3</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] arreduce(int numArgsOut, MWArray fun, MWArray init_in1, MWArray seq)
    {
      return mcr.EvaluateFunction(numArgsOut, "arreduce", fun, init_in1, seq);
    }


    /// <summary>
    /// Provides an interface for the arreduce function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [out] = arreduce(fun, init_in1, seq)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void arreduce(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("arreduce", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the calcFeature MATLAB
    /// function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features param] = calcFeature(data,settings)</para>
    /// </remarks>
    public MWArray calcFeature()
    {
      return mcr.EvaluateFunction("calcFeature", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the calcFeature MATLAB
    /// function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features param] = calcFeature(data,settings)</para>
    /// </remarks>
    public MWArray calcFeature(MWArray data)
    {
      return mcr.EvaluateFunction("calcFeature", data);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the calcFeature MATLAB
    /// function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features param] = calcFeature(data,settings)</para>
    /// </remarks>
    public MWArray calcFeature(MWArray data, MWArray settings)
    {
      return mcr.EvaluateFunction("calcFeature", data, settings);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the calcFeature MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features param] = calcFeature(data,settings)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] calcFeature(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "calcFeature", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the calcFeature MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features param] = calcFeature(data,settings)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] calcFeature(int numArgsOut, MWArray data)
    {
      return mcr.EvaluateFunction(numArgsOut, "calcFeature", data);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the calcFeature MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features param] = calcFeature(data,settings)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] calcFeature(int numArgsOut, MWArray data, MWArray settings)
    {
      return mcr.EvaluateFunction(numArgsOut, "calcFeature", data, settings);
    }


    /// <summary>
    /// Provides an interface for the calcFeature function in which the input and
    /// output arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features param] = calcFeature(data,settings)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void calcFeature(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("calcFeature", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the calcFeatureSp MATLAB
    /// function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features param] = calcFeatureSp(data,settings)</para>
    /// </remarks>
    public MWArray calcFeatureSp()
    {
      return mcr.EvaluateFunction("calcFeatureSp", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the calcFeatureSp MATLAB
    /// function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features param] = calcFeatureSp(data,settings)</para>
    /// </remarks>
    public MWArray calcFeatureSp(MWArray data)
    {
      return mcr.EvaluateFunction("calcFeatureSp", data);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the calcFeatureSp MATLAB
    /// function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features param] = calcFeatureSp(data,settings)</para>
    /// </remarks>
    public MWArray calcFeatureSp(MWArray data, MWArray settings)
    {
      return mcr.EvaluateFunction("calcFeatureSp", data, settings);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the calcFeatureSp MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features param] = calcFeatureSp(data,settings)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] calcFeatureSp(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "calcFeatureSp", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the calcFeatureSp MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features param] = calcFeatureSp(data,settings)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] calcFeatureSp(int numArgsOut, MWArray data)
    {
      return mcr.EvaluateFunction(numArgsOut, "calcFeatureSp", data);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the calcFeatureSp MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features param] = calcFeatureSp(data,settings)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] calcFeatureSp(int numArgsOut, MWArray data, MWArray settings)
    {
      return mcr.EvaluateFunction(numArgsOut, "calcFeatureSp", data, settings);
    }


    /// <summary>
    /// Provides an interface for the calcFeatureSp function in which the input and
    /// output arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features param] = calcFeatureSp(data,settings)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void calcFeatureSp(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("calcFeatureSp", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the count_labels MATLAB
    /// function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [num_labels] = count_labels(X_in)</para>
    /// </remarks>
    public MWArray count_labels()
    {
      return mcr.EvaluateFunction("count_labels", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the count_labels MATLAB
    /// function.
    /// </summary>
    /// <param name="x">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [num_labels] = count_labels(X_in)</para>
    /// </remarks>
    public MWArray count_labels(MWArray x)
    {
      return mcr.EvaluateFunction("count_labels", x);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the count_labels MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [num_labels] = count_labels(X_in)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] count_labels(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "count_labels", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the count_labels MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [num_labels] = count_labels(X_in)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="x">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] count_labels(int numArgsOut, MWArray x)
    {
      return mcr.EvaluateFunction(numArgsOut, "count_labels", x);
    }


    /// <summary>
    /// Provides an interface for the count_labels function in which the input and
    /// output arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [num_labels] = count_labels(X_in)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void count_labels(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("count_labels", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the discard_null_subspace
    /// MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas] = discard_null_subspace(V_in1, lambdas_in1)</para>
    /// </remarks>
    public MWArray discard_null_subspace()
    {
      return mcr.EvaluateFunction("discard_null_subspace", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the discard_null_subspace
    /// MATLAB function.
    /// </summary>
    /// <param name="V_in1">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas] = discard_null_subspace(V_in1, lambdas_in1)</para>
    /// </remarks>
    public MWArray discard_null_subspace(MWArray V_in1)
    {
      return mcr.EvaluateFunction("discard_null_subspace", V_in1);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the discard_null_subspace
    /// MATLAB function.
    /// </summary>
    /// <param name="V_in1">Input argument #1</param>
    /// <param name="lambdas_in1">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas] = discard_null_subspace(V_in1, lambdas_in1)</para>
    /// </remarks>
    public MWArray discard_null_subspace(MWArray V_in1, MWArray lambdas_in1)
    {
      return mcr.EvaluateFunction("discard_null_subspace", V_in1, lambdas_in1);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the discard_null_subspace MATLAB
    /// function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas] = discard_null_subspace(V_in1, lambdas_in1)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] discard_null_subspace(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "discard_null_subspace", new MWArray[]
        { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the discard_null_subspace MATLAB
    /// function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas] = discard_null_subspace(V_in1, lambdas_in1)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="V_in1">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] discard_null_subspace(int numArgsOut, MWArray V_in1)
    {
      return mcr.EvaluateFunction(numArgsOut, "discard_null_subspace", V_in1);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the discard_null_subspace MATLAB
    /// function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas] = discard_null_subspace(V_in1, lambdas_in1)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="V_in1">Input argument #1</param>
    /// <param name="lambdas_in1">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] discard_null_subspace(int numArgsOut, MWArray V_in1, MWArray
      lambdas_in1)
    {
      return mcr.EvaluateFunction(numArgsOut, "discard_null_subspace", V_in1,
        lambdas_in1);
    }


    /// <summary>
    /// Provides an interface for the discard_null_subspace function in which the input
    /// and output arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas] = discard_null_subspace(V_in1, lambdas_in1)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void discard_null_subspace(int numArgsOut, ref MWArray[] argsOut, MWArray[]
      argsIn)
    {
      mcr.EvaluateFunction("discard_null_subspace", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the FDA MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas, x_redim] = FDA(X, Y, r)</para>
    /// </remarks>
    public MWArray FDA()
    {
      return mcr.EvaluateFunction("FDA", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the FDA MATLAB function.
    /// </summary>
    /// <param name="X">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas, x_redim] = FDA(X, Y, r)</para>
    /// </remarks>
    public MWArray FDA(MWArray X)
    {
      return mcr.EvaluateFunction("FDA", X);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the FDA MATLAB function.
    /// </summary>
    /// <param name="X">Input argument #1</param>
    /// <param name="Y">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas, x_redim] = FDA(X, Y, r)</para>
    /// </remarks>
    public MWArray FDA(MWArray X, MWArray Y)
    {
      return mcr.EvaluateFunction("FDA", X, Y);
    }


    /// <summary>
    /// Provides a single output, 3-input interface to the FDA MATLAB function.
    /// </summary>
    /// <param name="X">Input argument #1</param>
    /// <param name="Y">Input argument #2</param>
    /// <param name="r">Input argument #3</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas, x_redim] = FDA(X, Y, r)</para>
    /// </remarks>
    public MWArray FDA(MWArray X, MWArray Y, MWArray r)
    {
      return mcr.EvaluateFunction("FDA", X, Y, r);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the FDA MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas, x_redim] = FDA(X, Y, r)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] FDA(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "FDA", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the FDA MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas, x_redim] = FDA(X, Y, r)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="X">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] FDA(int numArgsOut, MWArray X)
    {
      return mcr.EvaluateFunction(numArgsOut, "FDA", X);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the FDA MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas, x_redim] = FDA(X, Y, r)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="X">Input argument #1</param>
    /// <param name="Y">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] FDA(int numArgsOut, MWArray X, MWArray Y)
    {
      return mcr.EvaluateFunction(numArgsOut, "FDA", X, Y);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the FDA MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas, x_redim] = FDA(X, Y, r)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="X">Input argument #1</param>
    /// <param name="Y">Input argument #2</param>
    /// <param name="r">Input argument #3</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] FDA(int numArgsOut, MWArray X, MWArray Y, MWArray r)
    {
      return mcr.EvaluateFunction(numArgsOut, "FDA", X, Y, r);
    }


    /// <summary>
    /// Provides an interface for the FDA function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas, x_redim] = FDA(X, Y, r)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void FDA(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("FDA", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the get_spectrum MATLAB
    /// function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [spec,frq] = get_spectrum(data,Fs)</para>
    /// </remarks>
    public MWArray get_spectrum()
    {
      return mcr.EvaluateFunction("get_spectrum", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the get_spectrum MATLAB
    /// function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [spec,frq] = get_spectrum(data,Fs)</para>
    /// </remarks>
    public MWArray get_spectrum(MWArray data)
    {
      return mcr.EvaluateFunction("get_spectrum", data);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the get_spectrum MATLAB
    /// function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="Fs">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [spec,frq] = get_spectrum(data,Fs)</para>
    /// </remarks>
    public MWArray get_spectrum(MWArray data, MWArray Fs)
    {
      return mcr.EvaluateFunction("get_spectrum", data, Fs);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the get_spectrum MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [spec,frq] = get_spectrum(data,Fs)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] get_spectrum(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "get_spectrum", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the get_spectrum MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [spec,frq] = get_spectrum(data,Fs)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] get_spectrum(int numArgsOut, MWArray data)
    {
      return mcr.EvaluateFunction(numArgsOut, "get_spectrum", data);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the get_spectrum MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [spec,frq] = get_spectrum(data,Fs)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="Fs">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] get_spectrum(int numArgsOut, MWArray data, MWArray Fs)
    {
      return mcr.EvaluateFunction(numArgsOut, "get_spectrum", data, Fs);
    }


    /// <summary>
    /// Provides an interface for the get_spectrum function in which the input and
    /// output arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [spec,frq] = get_spectrum(data,Fs)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void get_spectrum(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("get_spectrum", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the get_spectrum_features
    /// MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features] = get_spectrum_features(signal,Fs)</para>
    /// </remarks>
    public MWArray get_spectrum_features()
    {
      return mcr.EvaluateFunction("get_spectrum_features", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the get_spectrum_features
    /// MATLAB function.
    /// </summary>
    /// <param name="signal">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features] = get_spectrum_features(signal,Fs)</para>
    /// </remarks>
    public MWArray get_spectrum_features(MWArray signal)
    {
      return mcr.EvaluateFunction("get_spectrum_features", signal);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the get_spectrum_features
    /// MATLAB function.
    /// </summary>
    /// <param name="signal">Input argument #1</param>
    /// <param name="Fs">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features] = get_spectrum_features(signal,Fs)</para>
    /// </remarks>
    public MWArray get_spectrum_features(MWArray signal, MWArray Fs)
    {
      return mcr.EvaluateFunction("get_spectrum_features", signal, Fs);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the get_spectrum_features MATLAB
    /// function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features] = get_spectrum_features(signal,Fs)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] get_spectrum_features(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "get_spectrum_features", new MWArray[]
        { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the get_spectrum_features MATLAB
    /// function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features] = get_spectrum_features(signal,Fs)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="signal">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] get_spectrum_features(int numArgsOut, MWArray signal)
    {
      return mcr.EvaluateFunction(numArgsOut, "get_spectrum_features", signal);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the get_spectrum_features MATLAB
    /// function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features] = get_spectrum_features(signal,Fs)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="signal">Input argument #1</param>
    /// <param name="Fs">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] get_spectrum_features(int numArgsOut, MWArray signal, MWArray
      Fs)
    {
      return mcr.EvaluateFunction(numArgsOut, "get_spectrum_features", signal, Fs);
    }


    /// <summary>
    /// Provides an interface for the get_spectrum_features function in which the input
    /// and output arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [features] = get_spectrum_features(signal,Fs)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void get_spectrum_features(int numArgsOut, ref MWArray[] argsOut, MWArray[]
      argsIn)
    {
      mcr.EvaluateFunction("get_spectrum_features", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the get_wavelet_features MATLAB
    /// function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [wtype,param] = get_wavelet_features(signal,params)</para>
    /// </remarks>
    public MWArray get_wavelet_features()
    {
      return mcr.EvaluateFunction("get_wavelet_features", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the get_wavelet_features MATLAB
    /// function.
    /// </summary>
    /// <param name="signal">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [wtype,param] = get_wavelet_features(signal,params)</para>
    /// </remarks>
    public MWArray get_wavelet_features(MWArray signal)
    {
      return mcr.EvaluateFunction("get_wavelet_features", signal);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the get_wavelet_features MATLAB
    /// function.
    /// </summary>
    /// <param name="signal">Input argument #1</param>
    /// <param name="params0">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [wtype,param] = get_wavelet_features(signal,params)</para>
    /// </remarks>
    public MWArray get_wavelet_features(MWArray signal, MWArray params0)
    {
      return mcr.EvaluateFunction("get_wavelet_features", signal, params0);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the get_wavelet_features MATLAB
    /// function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [wtype,param] = get_wavelet_features(signal,params)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] get_wavelet_features(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "get_wavelet_features", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the get_wavelet_features MATLAB
    /// function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [wtype,param] = get_wavelet_features(signal,params)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="signal">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] get_wavelet_features(int numArgsOut, MWArray signal)
    {
      return mcr.EvaluateFunction(numArgsOut, "get_wavelet_features", signal);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the get_wavelet_features MATLAB
    /// function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [wtype,param] = get_wavelet_features(signal,params)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="signal">Input argument #1</param>
    /// <param name="params0">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] get_wavelet_features(int numArgsOut, MWArray signal, MWArray
      params0)
    {
      return mcr.EvaluateFunction(numArgsOut, "get_wavelet_features", signal, params0);
    }


    /// <summary>
    /// Provides an interface for the get_wavelet_features function in which the input
    /// and output arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [wtype,param] = get_wavelet_features(signal,params)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void get_wavelet_features(int numArgsOut, ref MWArray[] argsOut, MWArray[]
      argsIn)
    {
      mcr.EvaluateFunction("get_wavelet_features", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the getkernel MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [kernel] = getkernel(params)</para>
    /// </remarks>
    public MWArray getkernel()
    {
      return mcr.EvaluateFunction("getkernel", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the getkernel MATLAB function.
    /// </summary>
    /// <param name="params0">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [kernel] = getkernel(params)</para>
    /// </remarks>
    public MWArray getkernel(MWArray params0)
    {
      return mcr.EvaluateFunction("getkernel", params0);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the getkernel MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [kernel] = getkernel(params)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] getkernel(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "getkernel", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the getkernel MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [kernel] = getkernel(params)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="params0">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] getkernel(int numArgsOut, MWArray params0)
    {
      return mcr.EvaluateFunction(numArgsOut, "getkernel", params0);
    }


    /// <summary>
    /// Provides an interface for the getkernel function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [kernel] = getkernel(params)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void getkernel(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("getkernel", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the hfd MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [HFD1 HFD xc Df] = hfd(x,kmax)</para>
    /// </remarks>
    public MWArray hfd()
    {
      return mcr.EvaluateFunction("hfd", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the hfd MATLAB function.
    /// </summary>
    /// <param name="x">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [HFD1 HFD xc Df] = hfd(x,kmax)</para>
    /// </remarks>
    public MWArray hfd(MWArray x)
    {
      return mcr.EvaluateFunction("hfd", x);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the hfd MATLAB function.
    /// </summary>
    /// <param name="x">Input argument #1</param>
    /// <param name="kmax">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [HFD1 HFD xc Df] = hfd(x,kmax)</para>
    /// </remarks>
    public MWArray hfd(MWArray x, MWArray kmax)
    {
      return mcr.EvaluateFunction("hfd", x, kmax);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the hfd MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [HFD1 HFD xc Df] = hfd(x,kmax)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] hfd(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "hfd", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the hfd MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [HFD1 HFD xc Df] = hfd(x,kmax)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="x">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] hfd(int numArgsOut, MWArray x)
    {
      return mcr.EvaluateFunction(numArgsOut, "hfd", x);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the hfd MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [HFD1 HFD xc Df] = hfd(x,kmax)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="x">Input argument #1</param>
    /// <param name="kmax">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] hfd(int numArgsOut, MWArray x, MWArray kmax)
    {
      return mcr.EvaluateFunction(numArgsOut, "hfd", x, kmax);
    }


    /// <summary>
    /// Provides an interface for the hfd function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [HFD1 HFD xc Df] = hfd(x,kmax)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void hfd(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("hfd", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the kernel_project MATLAB
    /// function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [X] = kernel_project(kernel,[X,],[x,])</para>
    /// </remarks>
    public MWArray kernel_project()
    {
      return mcr.EvaluateFunction("kernel_project", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the kernel_project MATLAB
    /// function.
    /// </summary>
    /// <param name="kernel">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [X] = kernel_project(kernel,[X,],[x,])</para>
    /// </remarks>
    public MWArray kernel_project(MWArray kernel)
    {
      return mcr.EvaluateFunction("kernel_project", kernel);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the kernel_project MATLAB
    /// function.
    /// </summary>
    /// <param name="kernel">Input argument #1</param>
    /// <param name="X">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [X] = kernel_project(kernel,[X,],[x,])</para>
    /// </remarks>
    public MWArray kernel_project(MWArray kernel, MWArray X)
    {
      return mcr.EvaluateFunction("kernel_project", kernel, X);
    }


    /// <summary>
    /// Provides a single output, 3-input interface to the kernel_project MATLAB
    /// function.
    /// </summary>
    /// <param name="kernel">Input argument #1</param>
    /// <param name="X">Input argument #2</param>
    /// <param name="x">Input argument #3</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [X] = kernel_project(kernel,[X,],[x,])</para>
    /// </remarks>
    public MWArray kernel_project(MWArray kernel, MWArray X, MWArray x)
    {
      return mcr.EvaluateFunction("kernel_project", kernel, X, x);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the kernel_project MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [X] = kernel_project(kernel,[X,],[x,])</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] kernel_project(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "kernel_project", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the kernel_project MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [X] = kernel_project(kernel,[X,],[x,])</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="kernel">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] kernel_project(int numArgsOut, MWArray kernel)
    {
      return mcr.EvaluateFunction(numArgsOut, "kernel_project", kernel);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the kernel_project MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [X] = kernel_project(kernel,[X,],[x,])</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="kernel">Input argument #1</param>
    /// <param name="X">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] kernel_project(int numArgsOut, MWArray kernel, MWArray X)
    {
      return mcr.EvaluateFunction(numArgsOut, "kernel_project", kernel, X);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the kernel_project MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [X] = kernel_project(kernel,[X,],[x,])</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="kernel">Input argument #1</param>
    /// <param name="X">Input argument #2</param>
    /// <param name="x">Input argument #3</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] kernel_project(int numArgsOut, MWArray kernel, MWArray X,
      MWArray x)
    {
      return mcr.EvaluateFunction(numArgsOut, "kernel_project", kernel, X, x);
    }


    /// <summary>
    /// Provides an interface for the kernel_project function in which the input and
    /// output arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [X] = kernel_project(kernel,[X,],[x,])</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void kernel_project(int numArgsOut, ref MWArray[] argsOut, MWArray[]
      argsIn)
    {
      mcr.EvaluateFunction("kernel_project", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the load_matl MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class, classifier, paramsance, meanX, meanY, X] =
    /// load_matl(filename)</para>
    /// </remarks>
    public MWArray load_matl()
    {
      return mcr.EvaluateFunction("load_matl", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the load_matl MATLAB function.
    /// </summary>
    /// <param name="filename">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class, classifier, paramsance, meanX, meanY, X] =
    /// load_matl(filename)</para>
    /// </remarks>
    public MWArray load_matl(MWArray filename)
    {
      return mcr.EvaluateFunction("load_matl", filename);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the load_matl MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class, classifier, paramsance, meanX, meanY, X] =
    /// load_matl(filename)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] load_matl(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "load_matl", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the load_matl MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class, classifier, paramsance, meanX, meanY, X] =
    /// load_matl(filename)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="filename">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] load_matl(int numArgsOut, MWArray filename)
    {
      return mcr.EvaluateFunction(numArgsOut, "load_matl", filename);
    }


    /// <summary>
    /// Provides an interface for the load_matl function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class, classifier, paramsance, meanX, meanY, X] =
    /// load_matl(filename)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void load_matl(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("load_matl", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the loadTraindedData MATLAB
    /// function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: res = loadTraindedData(filename)</para>
    /// </remarks>
    public MWArray loadTraindedData()
    {
      return mcr.EvaluateFunction("loadTraindedData", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the loadTraindedData MATLAB
    /// function.
    /// </summary>
    /// <param name="filename">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: res = loadTraindedData(filename)</para>
    /// </remarks>
    public MWArray loadTraindedData(MWArray filename)
    {
      return mcr.EvaluateFunction("loadTraindedData", filename);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the loadTraindedData MATLAB
    /// function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: res = loadTraindedData(filename)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] loadTraindedData(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "loadTraindedData", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the loadTraindedData MATLAB
    /// function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: res = loadTraindedData(filename)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="filename">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] loadTraindedData(int numArgsOut, MWArray filename)
    {
      return mcr.EvaluateFunction(numArgsOut, "loadTraindedData", filename);
    }


    /// <summary>
    /// Provides an interface for the loadTraindedData function in which the input and
    /// output arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: res = loadTraindedData(filename)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void loadTraindedData(int numArgsOut, ref MWArray[] argsOut, MWArray[]
      argsIn)
    {
      mcr.EvaluateFunction("loadTraindedData", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the lsqr2 MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [x, istop, itn, r1norm, r2norm, Anorm, Acond, Arnorm, xnorm, var]
    /// = lsqr2(A, b, damp, itnlim, atol, btol, show)</para>
    /// </remarks>
    public MWArray lsqr2()
    {
      return mcr.EvaluateFunction("lsqr2", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the lsqr2 MATLAB function.
    /// </summary>
    /// <param name="A">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [x, istop, itn, r1norm, r2norm, Anorm, Acond, Arnorm, xnorm, var]
    /// = lsqr2(A, b, damp, itnlim, atol, btol, show)</para>
    /// </remarks>
    public MWArray lsqr2(MWArray A)
    {
      return mcr.EvaluateFunction("lsqr2", A);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the lsqr2 MATLAB function.
    /// </summary>
    /// <param name="A">Input argument #1</param>
    /// <param name="B">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [x, istop, itn, r1norm, r2norm, Anorm, Acond, Arnorm, xnorm, var]
    /// = lsqr2(A, b, damp, itnlim, atol, btol, show)</para>
    /// </remarks>
    public MWArray lsqr2(MWArray A, MWArray B)
    {
      return mcr.EvaluateFunction("lsqr2", A, B);
    }


    /// <summary>
    /// Provides a single output, 3-input interface to the lsqr2 MATLAB function.
    /// </summary>
    /// <param name="A">Input argument #1</param>
    /// <param name="B">Input argument #2</param>
    /// <param name="damp">Input argument #3</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [x, istop, itn, r1norm, r2norm, Anorm, Acond, Arnorm, xnorm, var]
    /// = lsqr2(A, b, damp, itnlim, atol, btol, show)</para>
    /// </remarks>
    public MWArray lsqr2(MWArray A, MWArray B, MWArray damp)
    {
      return mcr.EvaluateFunction("lsqr2", A, B, damp);
    }


    /// <summary>
    /// Provides a single output, 4-input interface to the lsqr2 MATLAB function.
    /// </summary>
    /// <param name="A">Input argument #1</param>
    /// <param name="B">Input argument #2</param>
    /// <param name="damp">Input argument #3</param>
    /// <param name="itnlim">Input argument #4</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [x, istop, itn, r1norm, r2norm, Anorm, Acond, Arnorm, xnorm, var]
    /// = lsqr2(A, b, damp, itnlim, atol, btol, show)</para>
    /// </remarks>
    public MWArray lsqr2(MWArray A, MWArray B, MWArray damp, MWArray itnlim)
    {
      return mcr.EvaluateFunction("lsqr2", A, B, damp, itnlim);
    }


    /// <summary>
    /// Provides a single output, 5-input interface to the lsqr2 MATLAB function.
    /// </summary>
    /// <param name="A">Input argument #1</param>
    /// <param name="B">Input argument #2</param>
    /// <param name="damp">Input argument #3</param>
    /// <param name="itnlim">Input argument #4</param>
    /// <param name="atol">Input argument #5</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [x, istop, itn, r1norm, r2norm, Anorm, Acond, Arnorm, xnorm, var]
    /// = lsqr2(A, b, damp, itnlim, atol, btol, show)</para>
    /// </remarks>
    public MWArray lsqr2(MWArray A, MWArray B, MWArray damp, MWArray itnlim, MWArray
      atol)
    {
      return mcr.EvaluateFunction("lsqr2", A, B, damp, itnlim, atol);
    }


    /// <summary>
    /// Provides a single output, 6-input interface to the lsqr2 MATLAB function.
    /// </summary>
    /// <param name="A">Input argument #1</param>
    /// <param name="B">Input argument #2</param>
    /// <param name="damp">Input argument #3</param>
    /// <param name="itnlim">Input argument #4</param>
    /// <param name="atol">Input argument #5</param>
    /// <param name="btol">Input argument #6</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [x, istop, itn, r1norm, r2norm, Anorm, Acond, Arnorm, xnorm, var]
    /// = lsqr2(A, b, damp, itnlim, atol, btol, show)</para>
    /// </remarks>
    public MWArray lsqr2(MWArray A, MWArray B, MWArray damp, MWArray itnlim, MWArray
      atol, MWArray btol)
    {
      return mcr.EvaluateFunction("lsqr2", A, B, damp, itnlim, atol, btol);
    }


    /// <summary>
    /// Provides a single output, 7-input interface to the lsqr2 MATLAB function.
    /// </summary>
    /// <param name="A">Input argument #1</param>
    /// <param name="B">Input argument #2</param>
    /// <param name="damp">Input argument #3</param>
    /// <param name="itnlim">Input argument #4</param>
    /// <param name="atol">Input argument #5</param>
    /// <param name="btol">Input argument #6</param>
    /// <param name="show">Input argument #7</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [x, istop, itn, r1norm, r2norm, Anorm, Acond, Arnorm, xnorm, var]
    /// = lsqr2(A, b, damp, itnlim, atol, btol, show)</para>
    /// </remarks>
    public MWArray lsqr2(MWArray A, MWArray B, MWArray damp, MWArray itnlim, MWArray
      atol, MWArray btol, MWArray show)
    {
      return mcr.EvaluateFunction("lsqr2", A, B, damp, itnlim, atol, btol, show);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the lsqr2 MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [x, istop, itn, r1norm, r2norm, Anorm, Acond, Arnorm, xnorm, var]
    /// = lsqr2(A, b, damp, itnlim, atol, btol, show)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] lsqr2(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "lsqr2", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the lsqr2 MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [x, istop, itn, r1norm, r2norm, Anorm, Acond, Arnorm, xnorm, var]
    /// = lsqr2(A, b, damp, itnlim, atol, btol, show)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="A">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] lsqr2(int numArgsOut, MWArray A)
    {
      return mcr.EvaluateFunction(numArgsOut, "lsqr2", A);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the lsqr2 MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [x, istop, itn, r1norm, r2norm, Anorm, Acond, Arnorm, xnorm, var]
    /// = lsqr2(A, b, damp, itnlim, atol, btol, show)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="A">Input argument #1</param>
    /// <param name="B">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] lsqr2(int numArgsOut, MWArray A, MWArray B)
    {
      return mcr.EvaluateFunction(numArgsOut, "lsqr2", A, B);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the lsqr2 MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [x, istop, itn, r1norm, r2norm, Anorm, Acond, Arnorm, xnorm, var]
    /// = lsqr2(A, b, damp, itnlim, atol, btol, show)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="A">Input argument #1</param>
    /// <param name="B">Input argument #2</param>
    /// <param name="damp">Input argument #3</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] lsqr2(int numArgsOut, MWArray A, MWArray B, MWArray damp)
    {
      return mcr.EvaluateFunction(numArgsOut, "lsqr2", A, B, damp);
    }


    /// <summary>
    /// Provides the standard 4-input interface to the lsqr2 MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [x, istop, itn, r1norm, r2norm, Anorm, Acond, Arnorm, xnorm, var]
    /// = lsqr2(A, b, damp, itnlim, atol, btol, show)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="A">Input argument #1</param>
    /// <param name="B">Input argument #2</param>
    /// <param name="damp">Input argument #3</param>
    /// <param name="itnlim">Input argument #4</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] lsqr2(int numArgsOut, MWArray A, MWArray B, MWArray damp,
      MWArray itnlim)
    {
      return mcr.EvaluateFunction(numArgsOut, "lsqr2", A, B, damp, itnlim);
    }


    /// <summary>
    /// Provides the standard 5-input interface to the lsqr2 MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [x, istop, itn, r1norm, r2norm, Anorm, Acond, Arnorm, xnorm, var]
    /// = lsqr2(A, b, damp, itnlim, atol, btol, show)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="A">Input argument #1</param>
    /// <param name="B">Input argument #2</param>
    /// <param name="damp">Input argument #3</param>
    /// <param name="itnlim">Input argument #4</param>
    /// <param name="atol">Input argument #5</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] lsqr2(int numArgsOut, MWArray A, MWArray B, MWArray damp,
      MWArray itnlim, MWArray atol)
    {
      return mcr.EvaluateFunction(numArgsOut, "lsqr2", A, B, damp, itnlim, atol);
    }


    /// <summary>
    /// Provides the standard 6-input interface to the lsqr2 MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [x, istop, itn, r1norm, r2norm, Anorm, Acond, Arnorm, xnorm, var]
    /// = lsqr2(A, b, damp, itnlim, atol, btol, show)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="A">Input argument #1</param>
    /// <param name="B">Input argument #2</param>
    /// <param name="damp">Input argument #3</param>
    /// <param name="itnlim">Input argument #4</param>
    /// <param name="atol">Input argument #5</param>
    /// <param name="btol">Input argument #6</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] lsqr2(int numArgsOut, MWArray A, MWArray B, MWArray damp,
      MWArray itnlim, MWArray atol, MWArray btol)
    {
      return mcr.EvaluateFunction(numArgsOut, "lsqr2", A, B, damp, itnlim, atol, btol);
    }


    /// <summary>
    /// Provides the standard 7-input interface to the lsqr2 MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [x, istop, itn, r1norm, r2norm, Anorm, Acond, Arnorm, xnorm, var]
    /// = lsqr2(A, b, damp, itnlim, atol, btol, show)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="A">Input argument #1</param>
    /// <param name="B">Input argument #2</param>
    /// <param name="damp">Input argument #3</param>
    /// <param name="itnlim">Input argument #4</param>
    /// <param name="atol">Input argument #5</param>
    /// <param name="btol">Input argument #6</param>
    /// <param name="show">Input argument #7</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] lsqr2(int numArgsOut, MWArray A, MWArray B, MWArray damp,
      MWArray itnlim, MWArray atol, MWArray btol, MWArray show)
    {
      return mcr.EvaluateFunction(numArgsOut, "lsqr2", A, B, damp, itnlim, atol, btol,
        show);
    }


    /// <summary>
    /// Provides an interface for the lsqr2 function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [x, istop, itn, r1norm, r2norm, Anorm, Acond, Arnorm, xnorm, var]
    /// = lsqr2(A, b, damp, itnlim, atol, btol, show)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void lsqr2(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("lsqr2", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the makef MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: f = makef(X,Lusr,Lok)</para>
    /// </remarks>
    public MWArray makef()
    {
      return mcr.EvaluateFunction("makef", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the makef MATLAB function.
    /// </summary>
    /// <param name="X">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: f = makef(X,Lusr,Lok)</para>
    /// </remarks>
    public MWArray makef(MWArray X)
    {
      return mcr.EvaluateFunction("makef", X);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the makef MATLAB function.
    /// </summary>
    /// <param name="X">Input argument #1</param>
    /// <param name="Lusr">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: f = makef(X,Lusr,Lok)</para>
    /// </remarks>
    public MWArray makef(MWArray X, MWArray Lusr)
    {
      return mcr.EvaluateFunction("makef", X, Lusr);
    }


    /// <summary>
    /// Provides a single output, 3-input interface to the makef MATLAB function.
    /// </summary>
    /// <param name="X">Input argument #1</param>
    /// <param name="Lusr">Input argument #2</param>
    /// <param name="Lok">Input argument #3</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: f = makef(X,Lusr,Lok)</para>
    /// </remarks>
    public MWArray makef(MWArray X, MWArray Lusr, MWArray Lok)
    {
      return mcr.EvaluateFunction("makef", X, Lusr, Lok);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the makef MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: f = makef(X,Lusr,Lok)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] makef(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "makef", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the makef MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: f = makef(X,Lusr,Lok)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="X">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] makef(int numArgsOut, MWArray X)
    {
      return mcr.EvaluateFunction(numArgsOut, "makef", X);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the makef MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: f = makef(X,Lusr,Lok)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="X">Input argument #1</param>
    /// <param name="Lusr">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] makef(int numArgsOut, MWArray X, MWArray Lusr)
    {
      return mcr.EvaluateFunction(numArgsOut, "makef", X, Lusr);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the makef MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: f = makef(X,Lusr,Lok)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="X">Input argument #1</param>
    /// <param name="Lusr">Input argument #2</param>
    /// <param name="Lok">Input argument #3</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] makef(int numArgsOut, MWArray X, MWArray Lusr, MWArray Lok)
    {
      return mcr.EvaluateFunction(numArgsOut, "makef", X, Lusr, Lok);
    }


    /// <summary>
    /// Provides an interface for the makef function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: f = makef(X,Lusr,Lok)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void makef(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("makef", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the multisvm MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// multisvm(T,C,test,paramC,svmIn)</para>
    /// </remarks>
    public MWArray multisvm()
    {
      return mcr.EvaluateFunction("multisvm", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the multisvm MATLAB function.
    /// </summary>
    /// <param name="T">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// multisvm(T,C,test,paramC,svmIn)</para>
    /// </remarks>
    public MWArray multisvm(MWArray T)
    {
      return mcr.EvaluateFunction("multisvm", T);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the multisvm MATLAB function.
    /// </summary>
    /// <param name="T">Input argument #1</param>
    /// <param name="C">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// multisvm(T,C,test,paramC,svmIn)</para>
    /// </remarks>
    public MWArray multisvm(MWArray T, MWArray C)
    {
      return mcr.EvaluateFunction("multisvm", T, C);
    }


    /// <summary>
    /// Provides a single output, 3-input interface to the multisvm MATLAB function.
    /// </summary>
    /// <param name="T">Input argument #1</param>
    /// <param name="C">Input argument #2</param>
    /// <param name="test">Input argument #3</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// multisvm(T,C,test,paramC,svmIn)</para>
    /// </remarks>
    public MWArray multisvm(MWArray T, MWArray C, MWArray test)
    {
      return mcr.EvaluateFunction("multisvm", T, C, test);
    }


    /// <summary>
    /// Provides a single output, 4-input interface to the multisvm MATLAB function.
    /// </summary>
    /// <param name="T">Input argument #1</param>
    /// <param name="C">Input argument #2</param>
    /// <param name="test">Input argument #3</param>
    /// <param name="paramC">Input argument #4</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// multisvm(T,C,test,paramC,svmIn)</para>
    /// </remarks>
    public MWArray multisvm(MWArray T, MWArray C, MWArray test, MWArray paramC)
    {
      return mcr.EvaluateFunction("multisvm", T, C, test, paramC);
    }


    /// <summary>
    /// Provides a single output, 5-input interface to the multisvm MATLAB function.
    /// </summary>
    /// <param name="T">Input argument #1</param>
    /// <param name="C">Input argument #2</param>
    /// <param name="test">Input argument #3</param>
    /// <param name="paramC">Input argument #4</param>
    /// <param name="svmIn">Input argument #5</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// multisvm(T,C,test,paramC,svmIn)</para>
    /// </remarks>
    public MWArray multisvm(MWArray T, MWArray C, MWArray test, MWArray paramC,
      MWArray svmIn)
    {
      return mcr.EvaluateFunction("multisvm", T, C, test, paramC, svmIn);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the multisvm MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// multisvm(T,C,test,paramC,svmIn)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] multisvm(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "multisvm", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the multisvm MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// multisvm(T,C,test,paramC,svmIn)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="T">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] multisvm(int numArgsOut, MWArray T)
    {
      return mcr.EvaluateFunction(numArgsOut, "multisvm", T);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the multisvm MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// multisvm(T,C,test,paramC,svmIn)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="T">Input argument #1</param>
    /// <param name="C">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] multisvm(int numArgsOut, MWArray T, MWArray C)
    {
      return mcr.EvaluateFunction(numArgsOut, "multisvm", T, C);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the multisvm MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// multisvm(T,C,test,paramC,svmIn)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="T">Input argument #1</param>
    /// <param name="C">Input argument #2</param>
    /// <param name="test">Input argument #3</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] multisvm(int numArgsOut, MWArray T, MWArray C, MWArray test)
    {
      return mcr.EvaluateFunction(numArgsOut, "multisvm", T, C, test);
    }


    /// <summary>
    /// Provides the standard 4-input interface to the multisvm MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// multisvm(T,C,test,paramC,svmIn)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="T">Input argument #1</param>
    /// <param name="C">Input argument #2</param>
    /// <param name="test">Input argument #3</param>
    /// <param name="paramC">Input argument #4</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] multisvm(int numArgsOut, MWArray T, MWArray C, MWArray test,
      MWArray paramC)
    {
      return mcr.EvaluateFunction(numArgsOut, "multisvm", T, C, test, paramC);
    }


    /// <summary>
    /// Provides the standard 5-input interface to the multisvm MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// multisvm(T,C,test,paramC,svmIn)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="T">Input argument #1</param>
    /// <param name="C">Input argument #2</param>
    /// <param name="test">Input argument #3</param>
    /// <param name="paramC">Input argument #4</param>
    /// <param name="svmIn">Input argument #5</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] multisvm(int numArgsOut, MWArray T, MWArray C, MWArray test,
      MWArray paramC, MWArray svmIn)
    {
      return mcr.EvaluateFunction(numArgsOut, "multisvm", T, C, test, paramC, svmIn);
    }


    /// <summary>
    /// Provides an interface for the multisvm function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// multisvm(T,C,test,paramC,svmIn)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void multisvm(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("multisvm", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the order_data MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [X_out, sorted_labels] = order_data(X_in1, labels_in1)</para>
    /// </remarks>
    public MWArray order_data()
    {
      return mcr.EvaluateFunction("order_data", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the order_data MATLAB function.
    /// </summary>
    /// <param name="X_in1">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [X_out, sorted_labels] = order_data(X_in1, labels_in1)</para>
    /// </remarks>
    public MWArray order_data(MWArray X_in1)
    {
      return mcr.EvaluateFunction("order_data", X_in1);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the order_data MATLAB function.
    /// </summary>
    /// <param name="X_in1">Input argument #1</param>
    /// <param name="labels_in1">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [X_out, sorted_labels] = order_data(X_in1, labels_in1)</para>
    /// </remarks>
    public MWArray order_data(MWArray X_in1, MWArray labels_in1)
    {
      return mcr.EvaluateFunction("order_data", X_in1, labels_in1);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the order_data MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [X_out, sorted_labels] = order_data(X_in1, labels_in1)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] order_data(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "order_data", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the order_data MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [X_out, sorted_labels] = order_data(X_in1, labels_in1)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="X_in1">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] order_data(int numArgsOut, MWArray X_in1)
    {
      return mcr.EvaluateFunction(numArgsOut, "order_data", X_in1);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the order_data MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [X_out, sorted_labels] = order_data(X_in1, labels_in1)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="X_in1">Input argument #1</param>
    /// <param name="labels_in1">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] order_data(int numArgsOut, MWArray X_in1, MWArray labels_in1)
    {
      return mcr.EvaluateFunction(numArgsOut, "order_data", X_in1, labels_in1);
    }


    /// <summary>
    /// Provides an interface for the order_data function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [X_out, sorted_labels] = order_data(X_in1, labels_in1)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void order_data(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("order_data", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the order_eigs MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas] = order_eigs(V_in1, lambdas_in1)</para>
    /// </remarks>
    public MWArray order_eigs()
    {
      return mcr.EvaluateFunction("order_eigs", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the order_eigs MATLAB function.
    /// </summary>
    /// <param name="V_in1">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas] = order_eigs(V_in1, lambdas_in1)</para>
    /// </remarks>
    public MWArray order_eigs(MWArray V_in1)
    {
      return mcr.EvaluateFunction("order_eigs", V_in1);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the order_eigs MATLAB function.
    /// </summary>
    /// <param name="V_in1">Input argument #1</param>
    /// <param name="lambdas_in1">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas] = order_eigs(V_in1, lambdas_in1)</para>
    /// </remarks>
    public MWArray order_eigs(MWArray V_in1, MWArray lambdas_in1)
    {
      return mcr.EvaluateFunction("order_eigs", V_in1, lambdas_in1);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the order_eigs MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas] = order_eigs(V_in1, lambdas_in1)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] order_eigs(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "order_eigs", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the order_eigs MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas] = order_eigs(V_in1, lambdas_in1)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="V_in1">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] order_eigs(int numArgsOut, MWArray V_in1)
    {
      return mcr.EvaluateFunction(numArgsOut, "order_eigs", V_in1);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the order_eigs MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas] = order_eigs(V_in1, lambdas_in1)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="V_in1">Input argument #1</param>
    /// <param name="lambdas_in1">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] order_eigs(int numArgsOut, MWArray V_in1, MWArray lambdas_in1)
    {
      return mcr.EvaluateFunction(numArgsOut, "order_eigs", V_in1, lambdas_in1);
    }


    /// <summary>
    /// Provides an interface for the order_eigs function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [eigs, lambdas] = order_eigs(V_in1, lambdas_in1)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void order_eigs(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("order_eigs", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the plotAlphaBetta MATLAB
    /// function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [hOld] = plotAlphaBetta(data,settings,channels,hOld,color)</para>
    /// </remarks>
    public MWArray plotAlphaBetta()
    {
      return mcr.EvaluateFunction("plotAlphaBetta", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the plotAlphaBetta MATLAB
    /// function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [hOld] = plotAlphaBetta(data,settings,channels,hOld,color)</para>
    /// </remarks>
    public MWArray plotAlphaBetta(MWArray data)
    {
      return mcr.EvaluateFunction("plotAlphaBetta", data);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the plotAlphaBetta MATLAB
    /// function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [hOld] = plotAlphaBetta(data,settings,channels,hOld,color)</para>
    /// </remarks>
    public MWArray plotAlphaBetta(MWArray data, MWArray settings)
    {
      return mcr.EvaluateFunction("plotAlphaBetta", data, settings);
    }


    /// <summary>
    /// Provides a single output, 3-input interface to the plotAlphaBetta MATLAB
    /// function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="channels">Input argument #3</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [hOld] = plotAlphaBetta(data,settings,channels,hOld,color)</para>
    /// </remarks>
    public MWArray plotAlphaBetta(MWArray data, MWArray settings, MWArray channels)
    {
      return mcr.EvaluateFunction("plotAlphaBetta", data, settings, channels);
    }


    /// <summary>
    /// Provides a single output, 4-input interface to the plotAlphaBetta MATLAB
    /// function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="channels">Input argument #3</param>
    /// <param name="hOld">Input argument #4</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [hOld] = plotAlphaBetta(data,settings,channels,hOld,color)</para>
    /// </remarks>
    public MWArray plotAlphaBetta(MWArray data, MWArray settings, MWArray channels,
      MWArray hOld)
    {
      return mcr.EvaluateFunction("plotAlphaBetta", data, settings, channels, hOld);
    }


    /// <summary>
    /// Provides a single output, 5-input interface to the plotAlphaBetta MATLAB
    /// function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="channels">Input argument #3</param>
    /// <param name="hOld">Input argument #4</param>
    /// <param name="color">Input argument #5</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [hOld] = plotAlphaBetta(data,settings,channels,hOld,color)</para>
    /// </remarks>
    public MWArray plotAlphaBetta(MWArray data, MWArray settings, MWArray channels,
      MWArray hOld, MWArray color)
    {
      return mcr.EvaluateFunction("plotAlphaBetta", data, settings, channels, hOld,
        color);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the plotAlphaBetta MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [hOld] = plotAlphaBetta(data,settings,channels,hOld,color)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] plotAlphaBetta(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "plotAlphaBetta", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the plotAlphaBetta MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [hOld] = plotAlphaBetta(data,settings,channels,hOld,color)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] plotAlphaBetta(int numArgsOut, MWArray data)
    {
      return mcr.EvaluateFunction(numArgsOut, "plotAlphaBetta", data);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the plotAlphaBetta MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [hOld] = plotAlphaBetta(data,settings,channels,hOld,color)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] plotAlphaBetta(int numArgsOut, MWArray data, MWArray settings)
    {
      return mcr.EvaluateFunction(numArgsOut, "plotAlphaBetta", data, settings);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the plotAlphaBetta MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [hOld] = plotAlphaBetta(data,settings,channels,hOld,color)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="channels">Input argument #3</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] plotAlphaBetta(int numArgsOut, MWArray data, MWArray settings,
      MWArray channels)
    {
      return mcr.EvaluateFunction(numArgsOut, "plotAlphaBetta", data, settings,
        channels);
    }


    /// <summary>
    /// Provides the standard 4-input interface to the plotAlphaBetta MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [hOld] = plotAlphaBetta(data,settings,channels,hOld,color)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="channels">Input argument #3</param>
    /// <param name="hOld">Input argument #4</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] plotAlphaBetta(int numArgsOut, MWArray data, MWArray settings,
      MWArray channels, MWArray hOld)
    {
      return mcr.EvaluateFunction(numArgsOut, "plotAlphaBetta", data, settings,
        channels, hOld);
    }


    /// <summary>
    /// Provides the standard 5-input interface to the plotAlphaBetta MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [hOld] = plotAlphaBetta(data,settings,channels,hOld,color)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="channels">Input argument #3</param>
    /// <param name="hOld">Input argument #4</param>
    /// <param name="color">Input argument #5</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] plotAlphaBetta(int numArgsOut, MWArray data, MWArray settings,
      MWArray channels, MWArray hOld, MWArray color)
    {
      return mcr.EvaluateFunction(numArgsOut, "plotAlphaBetta", data, settings,
        channels, hOld, color);
    }


    /// <summary>
    /// Provides an interface for the plotAlphaBetta function in which the input and
    /// output arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [hOld] = plotAlphaBetta(data,settings,channels,hOld,color)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void plotAlphaBetta(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("plotAlphaBetta", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the readEDF MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [header, data] = readEDF(path, isPlot, electrode)</para>
    /// </remarks>
    public MWArray readEDF()
    {
      return mcr.EvaluateFunction("readEDF", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the readEDF MATLAB function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [header, data] = readEDF(path, isPlot, electrode)</para>
    /// </remarks>
    public MWArray readEDF(MWArray path)
    {
      return mcr.EvaluateFunction("readEDF", path);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the readEDF MATLAB function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <param name="isPlot">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [header, data] = readEDF(path, isPlot, electrode)</para>
    /// </remarks>
    public MWArray readEDF(MWArray path, MWArray isPlot)
    {
      return mcr.EvaluateFunction("readEDF", path, isPlot);
    }


    /// <summary>
    /// Provides a single output, 3-input interface to the readEDF MATLAB function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <param name="isPlot">Input argument #2</param>
    /// <param name="electrode">Input argument #3</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [header, data] = readEDF(path, isPlot, electrode)</para>
    /// </remarks>
    public MWArray readEDF(MWArray path, MWArray isPlot, MWArray electrode)
    {
      return mcr.EvaluateFunction("readEDF", path, isPlot, electrode);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the readEDF MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [header, data] = readEDF(path, isPlot, electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] readEDF(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "readEDF", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the readEDF MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [header, data] = readEDF(path, isPlot, electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] readEDF(int numArgsOut, MWArray path)
    {
      return mcr.EvaluateFunction(numArgsOut, "readEDF", path);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the readEDF MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [header, data] = readEDF(path, isPlot, electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <param name="isPlot">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] readEDF(int numArgsOut, MWArray path, MWArray isPlot)
    {
      return mcr.EvaluateFunction(numArgsOut, "readEDF", path, isPlot);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the readEDF MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [header, data] = readEDF(path, isPlot, electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <param name="isPlot">Input argument #2</param>
    /// <param name="electrode">Input argument #3</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] readEDF(int numArgsOut, MWArray path, MWArray isPlot, MWArray
      electrode)
    {
      return mcr.EvaluateFunction(numArgsOut, "readEDF", path, isPlot, electrode);
    }


    /// <summary>
    /// Provides an interface for the readEDF function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [header, data] = readEDF(path, isPlot, electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void readEDF(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("readEDF", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the ReadEDFData MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [ClinicalData] = ReadEDFData(path, blocksForRead, bytesInHdr,
    /// numOfBlocks, numOfSmpl, durOfBlock, startTime)</para>
    /// </remarks>
    public MWArray ReadEDFData()
    {
      return mcr.EvaluateFunction("ReadEDFData", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the ReadEDFData MATLAB function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [ClinicalData] = ReadEDFData(path, blocksForRead, bytesInHdr,
    /// numOfBlocks, numOfSmpl, durOfBlock, startTime)</para>
    /// </remarks>
    public MWArray ReadEDFData(MWArray path)
    {
      return mcr.EvaluateFunction("ReadEDFData", path);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the ReadEDFData MATLAB function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <param name="blocksForRead">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [ClinicalData] = ReadEDFData(path, blocksForRead, bytesInHdr,
    /// numOfBlocks, numOfSmpl, durOfBlock, startTime)</para>
    /// </remarks>
    public MWArray ReadEDFData(MWArray path, MWArray blocksForRead)
    {
      return mcr.EvaluateFunction("ReadEDFData", path, blocksForRead);
    }


    /// <summary>
    /// Provides a single output, 3-input interface to the ReadEDFData MATLAB function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <param name="blocksForRead">Input argument #2</param>
    /// <param name="bytesInHdr">Input argument #3</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [ClinicalData] = ReadEDFData(path, blocksForRead, bytesInHdr,
    /// numOfBlocks, numOfSmpl, durOfBlock, startTime)</para>
    /// </remarks>
    public MWArray ReadEDFData(MWArray path, MWArray blocksForRead, MWArray
      bytesInHdr)
    {
      return mcr.EvaluateFunction("ReadEDFData", path, blocksForRead, bytesInHdr);
    }


    /// <summary>
    /// Provides a single output, 4-input interface to the ReadEDFData MATLAB function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <param name="blocksForRead">Input argument #2</param>
    /// <param name="bytesInHdr">Input argument #3</param>
    /// <param name="numOfBlocks">Input argument #4</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [ClinicalData] = ReadEDFData(path, blocksForRead, bytesInHdr,
    /// numOfBlocks, numOfSmpl, durOfBlock, startTime)</para>
    /// </remarks>
    public MWArray ReadEDFData(MWArray path, MWArray blocksForRead, MWArray
      bytesInHdr, MWArray numOfBlocks)
    {
      return mcr.EvaluateFunction("ReadEDFData", path, blocksForRead, bytesInHdr,
        numOfBlocks);
    }


    /// <summary>
    /// Provides a single output, 5-input interface to the ReadEDFData MATLAB function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <param name="blocksForRead">Input argument #2</param>
    /// <param name="bytesInHdr">Input argument #3</param>
    /// <param name="numOfBlocks">Input argument #4</param>
    /// <param name="numOfSmpl">Input argument #5</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [ClinicalData] = ReadEDFData(path, blocksForRead, bytesInHdr,
    /// numOfBlocks, numOfSmpl, durOfBlock, startTime)</para>
    /// </remarks>
    public MWArray ReadEDFData(MWArray path, MWArray blocksForRead, MWArray
      bytesInHdr, MWArray numOfBlocks, MWArray numOfSmpl)
    {
      return mcr.EvaluateFunction("ReadEDFData", path, blocksForRead, bytesInHdr,
        numOfBlocks, numOfSmpl);
    }


    /// <summary>
    /// Provides a single output, 6-input interface to the ReadEDFData MATLAB function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <param name="blocksForRead">Input argument #2</param>
    /// <param name="bytesInHdr">Input argument #3</param>
    /// <param name="numOfBlocks">Input argument #4</param>
    /// <param name="numOfSmpl">Input argument #5</param>
    /// <param name="durOfBlock">Input argument #6</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [ClinicalData] = ReadEDFData(path, blocksForRead, bytesInHdr,
    /// numOfBlocks, numOfSmpl, durOfBlock, startTime)</para>
    /// </remarks>
    public MWArray ReadEDFData(MWArray path, MWArray blocksForRead, MWArray
      bytesInHdr, MWArray numOfBlocks, MWArray numOfSmpl, MWArray durOfBlock)
    {
      return mcr.EvaluateFunction("ReadEDFData", path, blocksForRead, bytesInHdr,
        numOfBlocks, numOfSmpl, durOfBlock);
    }


    /// <summary>
    /// Provides a single output, 7-input interface to the ReadEDFData MATLAB function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <param name="blocksForRead">Input argument #2</param>
    /// <param name="bytesInHdr">Input argument #3</param>
    /// <param name="numOfBlocks">Input argument #4</param>
    /// <param name="numOfSmpl">Input argument #5</param>
    /// <param name="durOfBlock">Input argument #6</param>
    /// <param name="startTime">Input argument #7</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [ClinicalData] = ReadEDFData(path, blocksForRead, bytesInHdr,
    /// numOfBlocks, numOfSmpl, durOfBlock, startTime)</para>
    /// </remarks>
    public MWArray ReadEDFData(MWArray path, MWArray blocksForRead, MWArray
      bytesInHdr, MWArray numOfBlocks, MWArray numOfSmpl, MWArray durOfBlock, MWArray
      startTime)
    {
      return mcr.EvaluateFunction("ReadEDFData", path, blocksForRead, bytesInHdr,
        numOfBlocks, numOfSmpl, durOfBlock, startTime);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the ReadEDFData MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [ClinicalData] = ReadEDFData(path, blocksForRead, bytesInHdr,
    /// numOfBlocks, numOfSmpl, durOfBlock, startTime)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] ReadEDFData(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "ReadEDFData", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the ReadEDFData MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [ClinicalData] = ReadEDFData(path, blocksForRead, bytesInHdr,
    /// numOfBlocks, numOfSmpl, durOfBlock, startTime)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] ReadEDFData(int numArgsOut, MWArray path)
    {
      return mcr.EvaluateFunction(numArgsOut, "ReadEDFData", path);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the ReadEDFData MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [ClinicalData] = ReadEDFData(path, blocksForRead, bytesInHdr,
    /// numOfBlocks, numOfSmpl, durOfBlock, startTime)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <param name="blocksForRead">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] ReadEDFData(int numArgsOut, MWArray path, MWArray blocksForRead)
    {
      return mcr.EvaluateFunction(numArgsOut, "ReadEDFData", path, blocksForRead);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the ReadEDFData MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [ClinicalData] = ReadEDFData(path, blocksForRead, bytesInHdr,
    /// numOfBlocks, numOfSmpl, durOfBlock, startTime)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <param name="blocksForRead">Input argument #2</param>
    /// <param name="bytesInHdr">Input argument #3</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] ReadEDFData(int numArgsOut, MWArray path, MWArray blocksForRead,
      MWArray bytesInHdr)
    {
      return mcr.EvaluateFunction(numArgsOut, "ReadEDFData", path, blocksForRead,
        bytesInHdr);
    }


    /// <summary>
    /// Provides the standard 4-input interface to the ReadEDFData MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [ClinicalData] = ReadEDFData(path, blocksForRead, bytesInHdr,
    /// numOfBlocks, numOfSmpl, durOfBlock, startTime)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <param name="blocksForRead">Input argument #2</param>
    /// <param name="bytesInHdr">Input argument #3</param>
    /// <param name="numOfBlocks">Input argument #4</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] ReadEDFData(int numArgsOut, MWArray path, MWArray blocksForRead,
      MWArray bytesInHdr, MWArray numOfBlocks)
    {
      return mcr.EvaluateFunction(numArgsOut, "ReadEDFData", path, blocksForRead,
        bytesInHdr, numOfBlocks);
    }


    /// <summary>
    /// Provides the standard 5-input interface to the ReadEDFData MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [ClinicalData] = ReadEDFData(path, blocksForRead, bytesInHdr,
    /// numOfBlocks, numOfSmpl, durOfBlock, startTime)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <param name="blocksForRead">Input argument #2</param>
    /// <param name="bytesInHdr">Input argument #3</param>
    /// <param name="numOfBlocks">Input argument #4</param>
    /// <param name="numOfSmpl">Input argument #5</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] ReadEDFData(int numArgsOut, MWArray path, MWArray blocksForRead,
      MWArray bytesInHdr, MWArray numOfBlocks, MWArray numOfSmpl)
    {
      return mcr.EvaluateFunction(numArgsOut, "ReadEDFData", path, blocksForRead,
        bytesInHdr, numOfBlocks, numOfSmpl);
    }


    /// <summary>
    /// Provides the standard 6-input interface to the ReadEDFData MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [ClinicalData] = ReadEDFData(path, blocksForRead, bytesInHdr,
    /// numOfBlocks, numOfSmpl, durOfBlock, startTime)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <param name="blocksForRead">Input argument #2</param>
    /// <param name="bytesInHdr">Input argument #3</param>
    /// <param name="numOfBlocks">Input argument #4</param>
    /// <param name="numOfSmpl">Input argument #5</param>
    /// <param name="durOfBlock">Input argument #6</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] ReadEDFData(int numArgsOut, MWArray path, MWArray blocksForRead,
      MWArray bytesInHdr, MWArray numOfBlocks, MWArray numOfSmpl, MWArray durOfBlock)
    {
      return mcr.EvaluateFunction(numArgsOut, "ReadEDFData", path, blocksForRead,
        bytesInHdr, numOfBlocks, numOfSmpl, durOfBlock);
    }


    /// <summary>
    /// Provides the standard 7-input interface to the ReadEDFData MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [ClinicalData] = ReadEDFData(path, blocksForRead, bytesInHdr,
    /// numOfBlocks, numOfSmpl, durOfBlock, startTime)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <param name="blocksForRead">Input argument #2</param>
    /// <param name="bytesInHdr">Input argument #3</param>
    /// <param name="numOfBlocks">Input argument #4</param>
    /// <param name="numOfSmpl">Input argument #5</param>
    /// <param name="durOfBlock">Input argument #6</param>
    /// <param name="startTime">Input argument #7</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] ReadEDFData(int numArgsOut, MWArray path, MWArray blocksForRead,
      MWArray bytesInHdr, MWArray numOfBlocks, MWArray numOfSmpl, MWArray durOfBlock,
      MWArray startTime)
    {
      return mcr.EvaluateFunction(numArgsOut, "ReadEDFData", path, blocksForRead,
        bytesInHdr, numOfBlocks, numOfSmpl, durOfBlock, startTime);
    }


    /// <summary>
    /// Provides an interface for the ReadEDFData function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [ClinicalData] = ReadEDFData(path, blocksForRead, bytesInHdr,
    /// numOfBlocks, numOfSmpl, durOfBlock, startTime)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void ReadEDFData(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("ReadEDFData", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the ReadEDFHeader MATLAB
    /// function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [Header, bytesInHdr] = ReadEDFHeader(path)</para>
    /// </remarks>
    public MWArray ReadEDFHeader()
    {
      return mcr.EvaluateFunction("ReadEDFHeader", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the ReadEDFHeader MATLAB
    /// function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [Header, bytesInHdr] = ReadEDFHeader(path)</para>
    /// </remarks>
    public MWArray ReadEDFHeader(MWArray path)
    {
      return mcr.EvaluateFunction("ReadEDFHeader", path);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the ReadEDFHeader MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [Header, bytesInHdr] = ReadEDFHeader(path)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] ReadEDFHeader(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "ReadEDFHeader", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the ReadEDFHeader MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [Header, bytesInHdr] = ReadEDFHeader(path)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] ReadEDFHeader(int numArgsOut, MWArray path)
    {
      return mcr.EvaluateFunction(numArgsOut, "ReadEDFHeader", path);
    }


    /// <summary>
    /// Provides an interface for the ReadEDFHeader function in which the input and
    /// output arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [Header, bytesInHdr] = ReadEDFHeader(path)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void ReadEDFHeader(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("ReadEDFHeader", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the save_matl MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [] = save_matl(data, filename)</para>
    /// </remarks>
    public void save_matl()
    {
      mcr.EvaluateFunction(0, "save_matl", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the save_matl MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [] = save_matl(data, filename)</para>
    /// </remarks>
    ///
    /// <param name="data">Input argument #1</param>
    public void save_matl(MWArray data)
    {
      mcr.EvaluateFunction(0, "save_matl", data);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the save_matl MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [] = save_matl(data, filename)</para>
    /// </remarks>
    ///
    /// <param name="data">Input argument #1</param>
    /// <param name="filename">Input argument #2</param>
    public void save_matl(MWArray data, MWArray filename)
    {
      mcr.EvaluateFunction(0, "save_matl", data, filename);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the save_matl MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [] = save_matl(data, filename)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] save_matl(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "save_matl", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the save_matl MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [] = save_matl(data, filename)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] save_matl(int numArgsOut, MWArray data)
    {
      return mcr.EvaluateFunction(numArgsOut, "save_matl", data);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the save_matl MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [] = save_matl(data, filename)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="filename">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] save_matl(int numArgsOut, MWArray data, MWArray filename)
    {
      return mcr.EvaluateFunction(numArgsOut, "save_matl", data, filename);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the testEuclid MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testEuclid(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testEuclid()
    {
      return mcr.EvaluateFunction("testEuclid", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the testEuclid MATLAB function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testEuclid(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testEuclid(MWArray data)
    {
      return mcr.EvaluateFunction("testEuclid", data);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the testEuclid MATLAB function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testEuclid(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testEuclid(MWArray data, MWArray settings)
    {
      return mcr.EvaluateFunction("testEuclid", data, settings);
    }


    /// <summary>
    /// Provides a single output, 3-input interface to the testEuclid MATLAB function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testEuclid(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testEuclid(MWArray data, MWArray settings, MWArray resTrain)
    {
      return mcr.EvaluateFunction("testEuclid", data, settings, resTrain);
    }


    /// <summary>
    /// Provides a single output, 4-input interface to the testEuclid MATLAB function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <param name="hOld">Input argument #4</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testEuclid(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testEuclid(MWArray data, MWArray settings, MWArray resTrain,
      MWArray hOld)
    {
      return mcr.EvaluateFunction("testEuclid", data, settings, resTrain, hOld);
    }


    /// <summary>
    /// Provides a single output, 5-input interface to the testEuclid MATLAB function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <param name="hOld">Input argument #4</param>
    /// <param name="isplot">Input argument #5</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testEuclid(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testEuclid(MWArray data, MWArray settings, MWArray resTrain,
      MWArray hOld, MWArray isplot)
    {
      return mcr.EvaluateFunction("testEuclid", data, settings, resTrain, hOld, isplot);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the testEuclid MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testEuclid(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testEuclid(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "testEuclid", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the testEuclid MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testEuclid(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testEuclid(int numArgsOut, MWArray data)
    {
      return mcr.EvaluateFunction(numArgsOut, "testEuclid", data);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the testEuclid MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testEuclid(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testEuclid(int numArgsOut, MWArray data, MWArray settings)
    {
      return mcr.EvaluateFunction(numArgsOut, "testEuclid", data, settings);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the testEuclid MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testEuclid(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testEuclid(int numArgsOut, MWArray data, MWArray settings,
      MWArray resTrain)
    {
      return mcr.EvaluateFunction(numArgsOut, "testEuclid", data, settings, resTrain);
    }


    /// <summary>
    /// Provides the standard 4-input interface to the testEuclid MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testEuclid(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <param name="hOld">Input argument #4</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testEuclid(int numArgsOut, MWArray data, MWArray settings,
      MWArray resTrain, MWArray hOld)
    {
      return mcr.EvaluateFunction(numArgsOut, "testEuclid", data, settings, resTrain,
        hOld);
    }


    /// <summary>
    /// Provides the standard 5-input interface to the testEuclid MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testEuclid(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <param name="hOld">Input argument #4</param>
    /// <param name="isplot">Input argument #5</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testEuclid(int numArgsOut, MWArray data, MWArray settings,
      MWArray resTrain, MWArray hOld, MWArray isplot)
    {
      return mcr.EvaluateFunction(numArgsOut, "testEuclid", data, settings, resTrain,
        hOld, isplot);
    }


    /// <summary>
    /// Provides an interface for the testEuclid function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testEuclid(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void testEuclid(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("testEuclid", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the testFineC MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineC(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testFineC()
    {
      return mcr.EvaluateFunction("testFineC", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the testFineC MATLAB function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineC(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testFineC(MWArray data)
    {
      return mcr.EvaluateFunction("testFineC", data);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the testFineC MATLAB function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineC(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testFineC(MWArray data, MWArray settings)
    {
      return mcr.EvaluateFunction("testFineC", data, settings);
    }


    /// <summary>
    /// Provides a single output, 3-input interface to the testFineC MATLAB function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineC(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testFineC(MWArray data, MWArray settings, MWArray resTrain)
    {
      return mcr.EvaluateFunction("testFineC", data, settings, resTrain);
    }


    /// <summary>
    /// Provides a single output, 4-input interface to the testFineC MATLAB function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <param name="hOld">Input argument #4</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineC(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testFineC(MWArray data, MWArray settings, MWArray resTrain,
      MWArray hOld)
    {
      return mcr.EvaluateFunction("testFineC", data, settings, resTrain, hOld);
    }


    /// <summary>
    /// Provides a single output, 5-input interface to the testFineC MATLAB function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <param name="hOld">Input argument #4</param>
    /// <param name="isplot">Input argument #5</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineC(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testFineC(MWArray data, MWArray settings, MWArray resTrain,
      MWArray hOld, MWArray isplot)
    {
      return mcr.EvaluateFunction("testFineC", data, settings, resTrain, hOld, isplot);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the testFineC MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineC(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testFineC(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "testFineC", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the testFineC MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineC(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testFineC(int numArgsOut, MWArray data)
    {
      return mcr.EvaluateFunction(numArgsOut, "testFineC", data);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the testFineC MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineC(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testFineC(int numArgsOut, MWArray data, MWArray settings)
    {
      return mcr.EvaluateFunction(numArgsOut, "testFineC", data, settings);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the testFineC MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineC(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testFineC(int numArgsOut, MWArray data, MWArray settings,
      MWArray resTrain)
    {
      return mcr.EvaluateFunction(numArgsOut, "testFineC", data, settings, resTrain);
    }


    /// <summary>
    /// Provides the standard 4-input interface to the testFineC MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineC(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <param name="hOld">Input argument #4</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testFineC(int numArgsOut, MWArray data, MWArray settings,
      MWArray resTrain, MWArray hOld)
    {
      return mcr.EvaluateFunction(numArgsOut, "testFineC", data, settings, resTrain,
        hOld);
    }


    /// <summary>
    /// Provides the standard 5-input interface to the testFineC MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineC(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <param name="hOld">Input argument #4</param>
    /// <param name="isplot">Input argument #5</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testFineC(int numArgsOut, MWArray data, MWArray settings,
      MWArray resTrain, MWArray hOld, MWArray isplot)
    {
      return mcr.EvaluateFunction(numArgsOut, "testFineC", data, settings, resTrain,
        hOld, isplot);
    }


    /// <summary>
    /// Provides an interface for the testFineC function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineC(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void testFineC(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("testFineC", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the testFineCknn MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineCknn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testFineCknn()
    {
      return mcr.EvaluateFunction("testFineCknn", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the testFineCknn MATLAB function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineCknn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testFineCknn(MWArray data)
    {
      return mcr.EvaluateFunction("testFineCknn", data);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the testFineCknn MATLAB function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineCknn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testFineCknn(MWArray data, MWArray settings)
    {
      return mcr.EvaluateFunction("testFineCknn", data, settings);
    }


    /// <summary>
    /// Provides a single output, 3-input interface to the testFineCknn MATLAB function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineCknn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testFineCknn(MWArray data, MWArray settings, MWArray resTrain)
    {
      return mcr.EvaluateFunction("testFineCknn", data, settings, resTrain);
    }


    /// <summary>
    /// Provides a single output, 4-input interface to the testFineCknn MATLAB function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <param name="hOld">Input argument #4</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineCknn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testFineCknn(MWArray data, MWArray settings, MWArray resTrain,
      MWArray hOld)
    {
      return mcr.EvaluateFunction("testFineCknn", data, settings, resTrain, hOld);
    }


    /// <summary>
    /// Provides a single output, 5-input interface to the testFineCknn MATLAB function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <param name="hOld">Input argument #4</param>
    /// <param name="isplot">Input argument #5</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineCknn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testFineCknn(MWArray data, MWArray settings, MWArray resTrain,
      MWArray hOld, MWArray isplot)
    {
      return mcr.EvaluateFunction("testFineCknn", data, settings, resTrain, hOld,
        isplot);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the testFineCknn MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineCknn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testFineCknn(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "testFineCknn", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the testFineCknn MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineCknn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testFineCknn(int numArgsOut, MWArray data)
    {
      return mcr.EvaluateFunction(numArgsOut, "testFineCknn", data);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the testFineCknn MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineCknn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testFineCknn(int numArgsOut, MWArray data, MWArray settings)
    {
      return mcr.EvaluateFunction(numArgsOut, "testFineCknn", data, settings);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the testFineCknn MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineCknn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testFineCknn(int numArgsOut, MWArray data, MWArray settings,
      MWArray resTrain)
    {
      return mcr.EvaluateFunction(numArgsOut, "testFineCknn", data, settings,
        resTrain);
    }


    /// <summary>
    /// Provides the standard 4-input interface to the testFineCknn MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineCknn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <param name="hOld">Input argument #4</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testFineCknn(int numArgsOut, MWArray data, MWArray settings,
      MWArray resTrain, MWArray hOld)
    {
      return mcr.EvaluateFunction(numArgsOut, "testFineCknn", data, settings,
        resTrain, hOld);
    }


    /// <summary>
    /// Provides the standard 5-input interface to the testFineCknn MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineCknn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <param name="hOld">Input argument #4</param>
    /// <param name="isplot">Input argument #5</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testFineCknn(int numArgsOut, MWArray data, MWArray settings,
      MWArray resTrain, MWArray hOld, MWArray isplot)
    {
      return mcr.EvaluateFunction(numArgsOut, "testFineCknn", data, settings,
        resTrain, hOld, isplot);
    }


    /// <summary>
    /// Provides an interface for the testFineCknn function in which the input and
    /// output arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineCknn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void testFineCknn(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("testFineCknn", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the testFineKnn MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineKnn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testFineKnn()
    {
      return mcr.EvaluateFunction("testFineKnn", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the testFineKnn MATLAB function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineKnn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testFineKnn(MWArray data)
    {
      return mcr.EvaluateFunction("testFineKnn", data);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the testFineKnn MATLAB function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineKnn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testFineKnn(MWArray data, MWArray settings)
    {
      return mcr.EvaluateFunction("testFineKnn", data, settings);
    }


    /// <summary>
    /// Provides a single output, 3-input interface to the testFineKnn MATLAB function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineKnn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testFineKnn(MWArray data, MWArray settings, MWArray resTrain)
    {
      return mcr.EvaluateFunction("testFineKnn", data, settings, resTrain);
    }


    /// <summary>
    /// Provides a single output, 4-input interface to the testFineKnn MATLAB function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <param name="hOld">Input argument #4</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineKnn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testFineKnn(MWArray data, MWArray settings, MWArray resTrain,
      MWArray hOld)
    {
      return mcr.EvaluateFunction("testFineKnn", data, settings, resTrain, hOld);
    }


    /// <summary>
    /// Provides a single output, 5-input interface to the testFineKnn MATLAB function.
    /// </summary>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <param name="hOld">Input argument #4</param>
    /// <param name="isplot">Input argument #5</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineKnn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    public MWArray testFineKnn(MWArray data, MWArray settings, MWArray resTrain,
      MWArray hOld, MWArray isplot)
    {
      return mcr.EvaluateFunction("testFineKnn", data, settings, resTrain, hOld,
        isplot);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the testFineKnn MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineKnn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testFineKnn(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "testFineKnn", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the testFineKnn MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineKnn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testFineKnn(int numArgsOut, MWArray data)
    {
      return mcr.EvaluateFunction(numArgsOut, "testFineKnn", data);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the testFineKnn MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineKnn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testFineKnn(int numArgsOut, MWArray data, MWArray settings)
    {
      return mcr.EvaluateFunction(numArgsOut, "testFineKnn", data, settings);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the testFineKnn MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineKnn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testFineKnn(int numArgsOut, MWArray data, MWArray settings,
      MWArray resTrain)
    {
      return mcr.EvaluateFunction(numArgsOut, "testFineKnn", data, settings,
        resTrain);
    }


    /// <summary>
    /// Provides the standard 4-input interface to the testFineKnn MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineKnn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <param name="hOld">Input argument #4</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testFineKnn(int numArgsOut, MWArray data, MWArray settings,
      MWArray resTrain, MWArray hOld)
    {
      return mcr.EvaluateFunction(numArgsOut, "testFineKnn", data, settings, resTrain,
        hOld);
    }


    /// <summary>
    /// Provides the standard 5-input interface to the testFineKnn MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineKnn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="data">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="resTrain">Input argument #3</param>
    /// <param name="hOld">Input argument #4</param>
    /// <param name="isplot">Input argument #5</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] testFineKnn(int numArgsOut, MWArray data, MWArray settings,
      MWArray resTrain, MWArray hOld, MWArray isplot)
    {
      return mcr.EvaluateFunction(numArgsOut, "testFineKnn", data, settings, resTrain,
        hOld, isplot);
    }


    /// <summary>
    /// Provides an interface for the testFineKnn function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [class,minimum,imax,q,NB] =
    /// testFineKnn(data,settings,resTrain,hOld)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void testFineKnn(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("testFineKnn", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the trainEuclid MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainEuclid(path,settings,electrode)</para>
    /// </remarks>
    public MWArray trainEuclid()
    {
      return mcr.EvaluateFunction("trainEuclid", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the trainEuclid MATLAB function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainEuclid(path,settings,electrode)</para>
    /// </remarks>
    public MWArray trainEuclid(MWArray path)
    {
      return mcr.EvaluateFunction("trainEuclid", path);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the trainEuclid MATLAB function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainEuclid(path,settings,electrode)</para>
    /// </remarks>
    public MWArray trainEuclid(MWArray path, MWArray settings)
    {
      return mcr.EvaluateFunction("trainEuclid", path, settings);
    }


    /// <summary>
    /// Provides a single output, 3-input interface to the trainEuclid MATLAB function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="electrode">Input argument #3</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainEuclid(path,settings,electrode)</para>
    /// </remarks>
    public MWArray trainEuclid(MWArray path, MWArray settings, MWArray electrode)
    {
      return mcr.EvaluateFunction("trainEuclid", path, settings, electrode);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the trainEuclid MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainEuclid(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] trainEuclid(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "trainEuclid", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the trainEuclid MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainEuclid(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] trainEuclid(int numArgsOut, MWArray path)
    {
      return mcr.EvaluateFunction(numArgsOut, "trainEuclid", path);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the trainEuclid MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainEuclid(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] trainEuclid(int numArgsOut, MWArray path, MWArray settings)
    {
      return mcr.EvaluateFunction(numArgsOut, "trainEuclid", path, settings);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the trainEuclid MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainEuclid(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="electrode">Input argument #3</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] trainEuclid(int numArgsOut, MWArray path, MWArray settings,
      MWArray electrode)
    {
      return mcr.EvaluateFunction(numArgsOut, "trainEuclid", path, settings,
        electrode);
    }


    /// <summary>
    /// Provides an interface for the trainEuclid function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainEuclid(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void trainEuclid(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("trainEuclid", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the trainFineC MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineC(path,settings,electrode)</para>
    /// </remarks>
    public MWArray trainFineC()
    {
      return mcr.EvaluateFunction("trainFineC", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the trainFineC MATLAB function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineC(path,settings,electrode)</para>
    /// </remarks>
    public MWArray trainFineC(MWArray path)
    {
      return mcr.EvaluateFunction("trainFineC", path);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the trainFineC MATLAB function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineC(path,settings,electrode)</para>
    /// </remarks>
    public MWArray trainFineC(MWArray path, MWArray settings)
    {
      return mcr.EvaluateFunction("trainFineC", path, settings);
    }


    /// <summary>
    /// Provides a single output, 3-input interface to the trainFineC MATLAB function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="electrode">Input argument #3</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineC(path,settings,electrode)</para>
    /// </remarks>
    public MWArray trainFineC(MWArray path, MWArray settings, MWArray electrode)
    {
      return mcr.EvaluateFunction("trainFineC", path, settings, electrode);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the trainFineC MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineC(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] trainFineC(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "trainFineC", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the trainFineC MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineC(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] trainFineC(int numArgsOut, MWArray path)
    {
      return mcr.EvaluateFunction(numArgsOut, "trainFineC", path);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the trainFineC MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineC(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] trainFineC(int numArgsOut, MWArray path, MWArray settings)
    {
      return mcr.EvaluateFunction(numArgsOut, "trainFineC", path, settings);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the trainFineC MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineC(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="electrode">Input argument #3</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] trainFineC(int numArgsOut, MWArray path, MWArray settings,
      MWArray electrode)
    {
      return mcr.EvaluateFunction(numArgsOut, "trainFineC", path, settings, electrode);
    }


    /// <summary>
    /// Provides an interface for the trainFineC function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineC(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void trainFineC(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("trainFineC", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the trainFineCknn MATLAB
    /// function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineCknn(path,settings,electrode)</para>
    /// </remarks>
    public MWArray trainFineCknn()
    {
      return mcr.EvaluateFunction("trainFineCknn", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the trainFineCknn MATLAB
    /// function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineCknn(path,settings,electrode)</para>
    /// </remarks>
    public MWArray trainFineCknn(MWArray path)
    {
      return mcr.EvaluateFunction("trainFineCknn", path);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the trainFineCknn MATLAB
    /// function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineCknn(path,settings,electrode)</para>
    /// </remarks>
    public MWArray trainFineCknn(MWArray path, MWArray settings)
    {
      return mcr.EvaluateFunction("trainFineCknn", path, settings);
    }


    /// <summary>
    /// Provides a single output, 3-input interface to the trainFineCknn MATLAB
    /// function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="electrode">Input argument #3</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineCknn(path,settings,electrode)</para>
    /// </remarks>
    public MWArray trainFineCknn(MWArray path, MWArray settings, MWArray electrode)
    {
      return mcr.EvaluateFunction("trainFineCknn", path, settings, electrode);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the trainFineCknn MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineCknn(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] trainFineCknn(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "trainFineCknn", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the trainFineCknn MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineCknn(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] trainFineCknn(int numArgsOut, MWArray path)
    {
      return mcr.EvaluateFunction(numArgsOut, "trainFineCknn", path);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the trainFineCknn MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineCknn(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] trainFineCknn(int numArgsOut, MWArray path, MWArray settings)
    {
      return mcr.EvaluateFunction(numArgsOut, "trainFineCknn", path, settings);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the trainFineCknn MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineCknn(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="electrode">Input argument #3</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] trainFineCknn(int numArgsOut, MWArray path, MWArray settings,
      MWArray electrode)
    {
      return mcr.EvaluateFunction(numArgsOut, "trainFineCknn", path, settings,
        electrode);
    }


    /// <summary>
    /// Provides an interface for the trainFineCknn function in which the input and
    /// output arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineCknn(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void trainFineCknn(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("trainFineCknn", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the trainFineCwithoutOPT MATLAB
    /// function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineCwithoutOPT(path,settings,electrode)</para>
    /// </remarks>
    public MWArray trainFineCwithoutOPT()
    {
      return mcr.EvaluateFunction("trainFineCwithoutOPT", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the trainFineCwithoutOPT MATLAB
    /// function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineCwithoutOPT(path,settings,electrode)</para>
    /// </remarks>
    public MWArray trainFineCwithoutOPT(MWArray path)
    {
      return mcr.EvaluateFunction("trainFineCwithoutOPT", path);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the trainFineCwithoutOPT MATLAB
    /// function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineCwithoutOPT(path,settings,electrode)</para>
    /// </remarks>
    public MWArray trainFineCwithoutOPT(MWArray path, MWArray settings)
    {
      return mcr.EvaluateFunction("trainFineCwithoutOPT", path, settings);
    }


    /// <summary>
    /// Provides a single output, 3-input interface to the trainFineCwithoutOPT MATLAB
    /// function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="electrode">Input argument #3</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineCwithoutOPT(path,settings,electrode)</para>
    /// </remarks>
    public MWArray trainFineCwithoutOPT(MWArray path, MWArray settings, MWArray
      electrode)
    {
      return mcr.EvaluateFunction("trainFineCwithoutOPT", path, settings, electrode);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the trainFineCwithoutOPT MATLAB
    /// function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineCwithoutOPT(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] trainFineCwithoutOPT(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "trainFineCwithoutOPT", new MWArray[]
        { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the trainFineCwithoutOPT MATLAB
    /// function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineCwithoutOPT(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] trainFineCwithoutOPT(int numArgsOut, MWArray path)
    {
      return mcr.EvaluateFunction(numArgsOut, "trainFineCwithoutOPT", path);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the trainFineCwithoutOPT MATLAB
    /// function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineCwithoutOPT(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] trainFineCwithoutOPT(int numArgsOut, MWArray path, MWArray
      settings)
    {
      return mcr.EvaluateFunction(numArgsOut, "trainFineCwithoutOPT", path, settings);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the trainFineCwithoutOPT MATLAB
    /// function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineCwithoutOPT(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="electrode">Input argument #3</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] trainFineCwithoutOPT(int numArgsOut, MWArray path, MWArray
      settings, MWArray electrode)
    {
      return mcr.EvaluateFunction(numArgsOut, "trainFineCwithoutOPT", path, settings,
        electrode);
    }


    /// <summary>
    /// Provides an interface for the trainFineCwithoutOPT function in which the input
    /// and output arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineCwithoutOPT(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void trainFineCwithoutOPT(int numArgsOut, ref MWArray[] argsOut, MWArray[]
      argsIn)
    {
      mcr.EvaluateFunction("trainFineCwithoutOPT", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides a single output, 0-input interface to the trainFineKnn MATLAB function.
    /// </summary>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineKnn(path,settings,electrode)</para>
    /// </remarks>
    public MWArray trainFineKnn()
    {
      return mcr.EvaluateFunction("trainFineKnn", new MWArray[] { });
    }


    /// <summary>
    /// Provides a single output, 1-input interface to the trainFineKnn MATLAB function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineKnn(path,settings,electrode)</para>
    /// </remarks>
    public MWArray trainFineKnn(MWArray path)
    {
      return mcr.EvaluateFunction("trainFineKnn", path);
    }


    /// <summary>
    /// Provides a single output, 2-input interface to the trainFineKnn MATLAB function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineKnn(path,settings,electrode)</para>
    /// </remarks>
    public MWArray trainFineKnn(MWArray path, MWArray settings)
    {
      return mcr.EvaluateFunction("trainFineKnn", path, settings);
    }


    /// <summary>
    /// Provides a single output, 3-input interface to the trainFineKnn MATLAB function.
    /// </summary>
    /// <param name="path">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="electrode">Input argument #3</param>
    /// <returns>MWArray containing the first output argument.</returns>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineKnn(path,settings,electrode)</para>
    /// </remarks>
    public MWArray trainFineKnn(MWArray path, MWArray settings, MWArray electrode)
    {
      return mcr.EvaluateFunction("trainFineKnn", path, settings, electrode);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the trainFineKnn MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineKnn(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] trainFineKnn(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "trainFineKnn", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the trainFineKnn MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineKnn(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] trainFineKnn(int numArgsOut, MWArray path)
    {
      return mcr.EvaluateFunction(numArgsOut, "trainFineKnn", path);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the trainFineKnn MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineKnn(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] trainFineKnn(int numArgsOut, MWArray path, MWArray settings)
    {
      return mcr.EvaluateFunction(numArgsOut, "trainFineKnn", path, settings);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the trainFineKnn MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineKnn(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="path">Input argument #1</param>
    /// <param name="settings">Input argument #2</param>
    /// <param name="electrode">Input argument #3</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] trainFineKnn(int numArgsOut, MWArray path, MWArray settings,
      MWArray electrode)
    {
      return mcr.EvaluateFunction(numArgsOut, "trainFineKnn", path, settings,
        electrode);
    }


    /// <summary>
    /// Provides an interface for the trainFineKnn function in which the input and
    /// output arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [stat,resTrain] = trainFineKnn(path,settings,electrode)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void trainFineKnn(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("trainFineKnn", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the try MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [train, test] = try()</para>
    /// </remarks>
    public void try0()
    {
      mcr.EvaluateFunction(0, "try", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 0-input interface to the try MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [train, test] = try()</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] try0(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "try", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 0-input interface to the wolpaw MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [] = wolpaw</para>
    /// </remarks>
    public void wolpaw()
    {
      mcr.EvaluateFunction(0, "wolpaw", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 0-input interface to the wolpaw MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [] = wolpaw</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] wolpaw(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "wolpaw", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 0-input interface to the wsc MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [] = wsc(N,lamda,M,H)</para>
    /// </remarks>
    public void wsc()
    {
      mcr.EvaluateFunction(0, "wsc", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the wsc MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [] = wsc(N,lamda,M,H)</para>
    /// </remarks>
    ///
    /// <param name="N">Input argument #1</param>
    public void wsc(MWArray N)
    {
      mcr.EvaluateFunction(0, "wsc", N);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the wsc MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [] = wsc(N,lamda,M,H)</para>
    /// </remarks>
    ///
    /// <param name="N">Input argument #1</param>
    /// <param name="lamda">Input argument #2</param>
    public void wsc(MWArray N, MWArray lamda)
    {
      mcr.EvaluateFunction(0, "wsc", N, lamda);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the wsc MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [] = wsc(N,lamda,M,H)</para>
    /// </remarks>
    ///
    /// <param name="N">Input argument #1</param>
    /// <param name="lamda">Input argument #2</param>
    /// <param name="M">Input argument #3</param>
    public void wsc(MWArray N, MWArray lamda, MWArray M)
    {
      mcr.EvaluateFunction(0, "wsc", N, lamda, M);
    }


    /// <summary>
    /// Provides the standard 4-input interface to the wsc MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [] = wsc(N,lamda,M,H)</para>
    /// </remarks>
    ///
    /// <param name="N">Input argument #1</param>
    /// <param name="lamda">Input argument #2</param>
    /// <param name="M">Input argument #3</param>
    /// <param name="H">Input argument #4</param>
    public void wsc(MWArray N, MWArray lamda, MWArray M, MWArray H)
    {
      mcr.EvaluateFunction(0, "wsc", N, lamda, M, H);
    }


    /// <summary>
    /// Provides the standard 0-input interface to the wsc MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [] = wsc(N,lamda,M,H)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] wsc(int numArgsOut)
    {
      return mcr.EvaluateFunction(numArgsOut, "wsc", new MWArray[] { });
    }


    /// <summary>
    /// Provides the standard 1-input interface to the wsc MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [] = wsc(N,lamda,M,H)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="N">Input argument #1</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] wsc(int numArgsOut, MWArray N)
    {
      return mcr.EvaluateFunction(numArgsOut, "wsc", N);
    }


    /// <summary>
    /// Provides the standard 2-input interface to the wsc MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [] = wsc(N,lamda,M,H)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="N">Input argument #1</param>
    /// <param name="lamda">Input argument #2</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] wsc(int numArgsOut, MWArray N, MWArray lamda)
    {
      return mcr.EvaluateFunction(numArgsOut, "wsc", N, lamda);
    }


    /// <summary>
    /// Provides the standard 3-input interface to the wsc MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [] = wsc(N,lamda,M,H)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="N">Input argument #1</param>
    /// <param name="lamda">Input argument #2</param>
    /// <param name="M">Input argument #3</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] wsc(int numArgsOut, MWArray N, MWArray lamda, MWArray M)
    {
      return mcr.EvaluateFunction(numArgsOut, "wsc", N, lamda, M);
    }


    /// <summary>
    /// Provides the standard 4-input interface to the wsc MATLAB function.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [] = wsc(N,lamda,M,H)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="N">Input argument #1</param>
    /// <param name="lamda">Input argument #2</param>
    /// <param name="M">Input argument #3</param>
    /// <param name="H">Input argument #4</param>
    /// <returns>Array of MWArray output arguments.</returns>
    public MWArray[] wsc(int numArgsOut, MWArray N, MWArray lamda, MWArray M,
      MWArray H)
    {
      return mcr.EvaluateFunction(numArgsOut, "wsc", N, lamda, M, H);
    }


    /// <summary>
    /// Provides an interface for the wsc function in which the input and output
    /// arguments are specified as an array of MWArrays.
    /// </summary>
    ///
    /// <remarks>
    /// <para>M-Documentation:</para>
    /// <para>Usage: [] = wsc(N,lamda,M,H)</para>
    /// </remarks>
    ///
    /// <param name="numArgsOut">The maximum number of output arguments.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>
    public void wsc(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      mcr.EvaluateFunction("wsc", numArgsOut, ref argsOut, argsIn);
    }


    /// <summary>
    /// This method will cause a MATLAB figure window to behave like a modal dialog box.
    /// The method will not return until all the figure windows associated with this
    /// component have been closed.
    /// </summary>
    public void WaitForFiguresToDie()
    {
      mcr.WaitForFiguresToDie();
    }



    #endregion Methods

    #region Class Members

    private static MWMCR mcr = null;

    private bool disposed = false;

    #endregion Class Members
  }
}
