/*
 * Supplies Spanish user-interface text by position: a caller passes an integer index and
 * GetMessage returns the string stored at that slot of a fixed array built when the object is
 * created. The index alone identifies a message, so entries can only be appended at the end or
 * edited in place, because inserting or removing one shifts every later index. Several texts, such
 * as "Salida", "Formación Inicial" and "Presión de Arrastre", appear at more than one position, so
 * a text cannot be mapped back to a single index.
 */
namespace DL4c
{
    /// <summary>
    /// Holds no state beyond the message array, and each instance builds its own copy of the table
    /// from the field initializer.
    /// </summary>
    class Spanish
    {
        /// <summary>
        /// Indexes the array directly with no range check, so an index below zero or at or past the
        /// array length throws IndexOutOfRangeException. For example, 0 yields "Menu" and 1 yields
        /// "Salida".
        /// </summary>
        public string GetMessage(int Inx)
        {
            return strMessage[Inx];
        }

        /// <summary>
        /// Entries are stored exactly as they are displayed, including leading or trailing spaces,
        /// colons and embedded "\n" line breaks, and callers receive them unchanged. Some entries
        /// are sentence fragments, such as the one ending in an open quote before "Arrastre: a ",
        /// that only read fully next to neighbouring entries. The blank lines inside the
        /// initializer are layout only and add no entries. The final item is an empty string, and
        /// the trailing comma after it adds nothing.
        /// </summary>
        string[] strMessage = {"Menu","Salida","Ajustes","Salvar","Cancelar","Lenguaje","Configuración","Operador",
                               "<< Atrás","Próximo >>","Permite cambiar a Inglés","Cambiar fecha y hora",
                               "ID #:","Trabajo #:","Fusión #:","Máquina","ID:","Modelo:","Area de Pistón:",
                               "No Listado","Proceso","Tipo de Fusión:","Especificación:","Calentador","Fusión de Tope",
                               "Fusión de Silleta","Fusión Doble Pared","ASTM Standard F2620",
                               "ISO 21307 Simple PI alta","ISO 21307 Simple PI baja","ISO 21307 Doble PI baja",
                               "British Gas PE100/PE80","British Profuse","British Water PE100/PE80",
                               "Unidades de Presion:", "Unidades de Temperatura:", "Material:", "Tamaño:", "Espesor de Pared:",
                               "Presiones Interfaciales", "Inicial","Calent..","Fusión","Enfriamiento","Tubería",
                               "Próximamente...","Esta función sera implementada en un futuro próximo.",
                               "Notas (Opcional)","Se pueden adicionar mas caractéres despues de realizar la fusión.",
                               "Numero de caractéres restantes: ", "Presión de Arrastre",
                               "Arrastre", "a ", "Calculado",
                               "Siga el procedimiento correcto para determinar el arastre\n luego pulse\n\"Arrastre: a ",
                               "\n para presión de arrastre por defecto.\no pulse\n\"Arrastre: Calculado\"",
                               "Preparación","Labio Inicial:\nCalentamiento:\nFusión:\nEnfriamiento:",
                               "Pulse \"Registro > Inicio\" Para comenzar el registro, luego cierre el carro de mordazas para calentar la tuberia.",
                               "Registrando...","Transcurrido ","Reiniciar Cronómetro","Parar","Si"," Puntos de registro","Registro...",
                               "Iniciar","Reporte de Fusión","Reporte","Licencia del Software",
                               "Introduzca abajo el numero de licencia de 20-caracteres en grupos de 5 caracteres:", "Si no posee el numero de licencia, por favor contacte a AlreTix y proporcione el numero de serial: ",
                               "Acerca de","Copyright","Reportes de Fusión","Abrir/Cerrar:","Trabajo","Fusión","Por","en","a las",
                               "Fecha/Hora: ","Fusión No.: ","Trabajo No.: ","Operador: ","Maq. ID: ","Modelo: ","Area del Pistón: ","Tubería: ",
                               "Página","Notas","Presiones"," y tiempos","PIF","Recomendadas", "Computador: ", "Software: ", "Firmware: ", 
                               "Calibración: ","Gráfico Inicial","Rango","Gráfico Retirada del Calentador (Ubicación Estimada)","Gráfico Resumen",

                               "puntos de registro", "Minutos", "Segundos", "Abrir...", "Fin", "Añadir Anotaciones",
                               "Una vez añadidas, las anotaciones no podrán ser modificadas o elimindas.", "Puede adicionar", "caracteres",
                               "Esta seguro que desea descartar la anotaciones recien introducidas?", "Por Favor Confirmar",
                               "y tiempos", "Utilizar esta información para la próxima fusión?", "Próxima Fusión", "No",

                               "Conexión", "Conexión de Servicio", "Conexión T", "Conexión de Derivacion", "Conexión T para Agua",
                               "Principal", "Salida", "Base", "Redonda", "Rectangular", "Introduzca las Fuerzas Mostradas en la Etiqueta", "Calcular Presiones",
                               "Base de Conexión",

                               "Parámetros", "Fuerzas Mostradas en la Etiqueta", "OD","Diámetro del agujero de la base",
                               "Longitud de la Base", "Ancho de la Base","pulg.",
                               "Fuerzas","No Info","Error Info","Calibrar","Error Comm.", "Tubería Exterior", 
                               "Tubería Interior","Tipo","Inválida","No calibrado","Desconocido","CRC Error",
                               "Listo para registro",
                               
                               "Calibre la máquina con los parámetros calculados.", 
                               "el teclado o las flechas arriba/abajo para registrar la temperatura del calentador.","Medidor Externo",
                               "Analizar", "Para mover un punto de datos a la vez, haga click para seleccionar la barra deslizante y después utilice las teclas de flecha en el teclado.",
                               "imprimir", "a", "delta", "impresión por lotes", "Presión Interfacial", "Datos de la versión incorrecta", "Formación Inicial", "Calentamiento",
                               "Labio Mínimo", "Fusión/Enfriamiento", "Formación Inicial", "Presión de Arrastre", "",

        };

    }

}
