namespace Utility.Extensions
{
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using System.Xml.Linq;
using System.Configuration;

/// <summary>
/// Contem os métodos de extenção para tratamento de objetos em Xml
/// </summary>
public static class XmlExtensions
{
    /// <summary>
    /// Carrega os arquivos xml e retorna um objeto (xml)
    /// </summary>
    /// <param name="sender">Objeto a ser deserializado</param>
    /// <param name="caminhoXml">Caminho do arquivo a ser carregado</param>
    public static T AbrirXml<T>(this T sender, string caminhoXml)
    {
        // Closed in finally, including when Deserialize throws.
        XmlTextReader xmlTextReader = null;

        try
        {
            // A missing file is created from sender, and sender is returned. The first call
            // therefore writes the defaults sender holds.
            if (File.Exists(caminhoXml))
            {
                xmlTextReader = new XmlTextReader(caminhoXml);
                // With no resolver, external entities and DTD references are not fetched.
                xmlTextReader.XmlResolver = null;

                XmlSerializer serializador = new XmlSerializer(typeof(T));

                return (T)serializador.Deserialize(xmlTextReader);
            }
            else // Cria o arquivo xml
            {

                // If saving fails, this returns default(T) without an exception.
                return sender.SalvarXml(caminhoXml);
            }
        }
        finally
        {
            if (xmlTextReader != null)
            {
                xmlTextReader.Close();
            }
        }
    }

    /// <summary>
    /// Grava os arquivos Xml
    /// </summary>
    /// <param name="sender">Objeto que será salvo</param>
    /// <param name="caminhoXml">Caminho do arquivo de gravação</param>
    public static T SalvarXml<T>(this T sender, string caminhoXml)
    {
        // Any failure returns default(T) instead of throwing. An existing file is overwritten.
        try
        {
            XmlSerializer serializador = new XmlSerializer(typeof(T));

            using (FileStream arquivo = File.Create(caminhoXml))
            {
                serializador.Serialize(arquivo, sender);
            }

            return sender;
        }
        catch
        {
            return default(T);
        }
    }

    /// <summary>
    /// A missing file counts as success. Only a failed delete returns false.
    /// </summary>
    public static bool DeleteFile(string caminhoXml)
    {
        try
        {
            if (File.Exists(caminhoXml))
                File.Delete(caminhoXml);

            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Método utilizado para deserializar uma string em objetos (Xml)
    /// </summary>
    public static T Deserealize<T>(this string xml)
    {
        // Loading here only checks that the string is well-formed. Malformed XML throws outside
        // the try, while deserialization errors return default(T).
        XmlDocument xmlDocu = new XmlDocument();
        xmlDocu.XmlResolver = null;
        xmlDocu.InnerXml = xml;

        XmlSerializer serializador = new XmlSerializer(typeof(T));

        var res = default(T);

        try
        {
            using (TextReader reader = new StringReader(xml))
            {
                res = (T)serializador.Deserialize(reader);
            }
        }
        catch
        { }

        return res;
    }

    /// <summary>
    /// Lê um objeto e serializa em formato de Xml
    /// </summary>
    public static string Serialize<T>(this T value)
    {
        // Null, and any serialization error, give an empty string.
        if (value == null)
        {
            return string.Empty;
        }

        try
        {
            var xmlserializer = new XmlSerializer(typeof(T));
            var stringWriter = new StringWriter();
            using (var writer = XmlWriter.Create(stringWriter))
            {
                xmlserializer.Serialize(writer, value);
                return stringWriter.ToString();
            }
        }
        catch
        {
            return string.Empty;
        }
    }
    

    /// <summary>
    /// Retorna o caminho completo do arquivo de configuração do aplicativo de conferencia
    /// </summary>
    public static string GetXmlConferenciaConfig()
    {
        // Built from the current working directory with a backslash separator. The
        // "ConferenciaConfigXml" key must exist, or ToString throws.
        string diretorioAtual = Directory.GetCurrentDirectory();
        string arquivoConfig = ConfigurationManager.AppSettings["ConferenciaConfigXml"].ToString();
        string arquivoConfigCompleto = diretorioAtual + @"\" + arquivoConfig;
        return arquivoConfigCompleto;

    }     
    
    /// <summary>
    /// Same as GetXmlConferenciaConfig, but with the setting key given by the caller.
    /// </summary>
    public static string GetXmlEnderecoConfig(string appSettings)
    {
        string diretorioAtual = Directory.GetCurrentDirectory();
        string arquivoConfig = ConfigurationManager.AppSettings[appSettings].ToString();
        string arquivoConfigCompleto = diretorioAtual + @"\" + arquivoConfig;
        return arquivoConfigCompleto;
      
    } 
}

}
