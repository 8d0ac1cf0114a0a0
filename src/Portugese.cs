/*
 * Supplies Portuguese interface text by position: a caller passes an integer index and gets back
 * the string stored at that slot of a fixed array. The class holds no other state and needs no
 * setup, so a new instance can answer lookups straight away. The order of the array is the whole
 * contract between this table and its callers. The numbers in the trailing comments mark selected
 * positions in the list.
 */
namespace DL4c
{
    /// <summary>
    /// Declared without an access modifier, so it is internal to its assembly. Each instance builds
    /// its own copy of the string array when it is constructed.
    /// </summary>
    class Portugese
    {
        /// <summary>
        /// Returns the entry at position Inx with no translation or fallback. For example,
        /// GetMessage(0) yields "Menu" and GetMessage(1) yields "Saída". Several texts occur at
        /// more than one position, such as "Saída", "Fusão", "Cordão Inicial" and "Relatório de
        /// Fusão", so a caller must choose by index rather than assume that one text has only one
        /// slot.
        /// </summary>
        public string GetMessage(int Inx)
        {
            // Inx is not range-checked here, so a negative index or one past the last entry makes
            // the array access throw IndexOutOfRangeException to the caller. The final empty
            // string is a valid slot and returns "" rather than failing.
            return strMessage[Inx];
        }

        /// <summary>
        /// Entries are addressed purely by their position. Inserting, deleting or reordering a line
        /// shifts every later index and changes the text returned for it, so new phrases keep
        /// earlier indexes intact only when added at the end. Some entries have leading or trailing
        /// spaces, embedded \n line breaks or an unclosed quotation mark, and the returned text
        /// keeps these exactly as written.
        /// </summary>
        private string[] strMessage =
        {
            "Menu",			//0                         
            "Saída",               
            "Ajustes",               
            "Salvar",               
            "Cancelar",               
            "Idioma",               
            "Configuração",               
            "Operador",			//7
            "<< Voltar",               
            "Próximo >>",
            "Permitir mudança para Inglês",               
            "Mudar data e hora",               
            "ID #:",               
            "Trabalho #:",               
            "Fusão #:",               
            "Maquina",               
            "ID:",               
            "Modelo:",               
            "Área do Pistão:",      //18     
            "Não Relacionado",		//19
            "Processo",			//20
            "Tipo de Fusão:",			
            "Especificação:",			
            "Aquecedor",               
            "Fusão de Topo",               
            "Fusão de Sela",               
            "Fusão de parede Dupla",
            "ASTM Standard F2620",			
            "ISO 21307 Simples PI alta",			
            "ISO 21307 Simples PI baixa",			
            "ISO 21307 Dupla PI baixa",	//30
            "British Gas PE100/PE80",			
            "British Profuse",			
            "British Water PE100/PE80",
            "Unidades de Pressão:",			
            "Unidades de Temperatura:",			
            "Material:",   
            "Tamanho:",
            "Espessura:",
            "Pressão Interfacial",      //39
            "Lábio",			//40
            "Aquecer",
            "Fusão",			
            "Resfriar",			
            "Tubo",         //44           
            "Em breve...",
            "Este recurso será implementado no futuro.",
            "Notas (Opcional)",
            "Mais caracteres podem ser inseridos após a fusão..",           
            "Número de caracteres restantes: ",
            "Pressão de Arraste",
            "Ajustar Arraste",			//51
            "a ",
            "Calculado",      
            "Siga o procedimento correto para determinar o arraste\n em seguida pulse\n\"Ajustar Arraste: a ",
            "\npara pressão de arraste como padrão\nou pulse\n\"Ajustar Arraste: Calculado\"",
            "Preparação",       
            "Lábio:\nAquecimento:\nFusão:\nResfriamento:",      
            "Pressione \"Registro > Início\" Para começar o registro, feche o carro de mordaças para aquecer o tubo.",
            "Registrando...",
            "Transcorrido ",
            "Reiniciar Cronômetro",
            "Parar",      //62
            "Sim",
            " Pontos de registro",
            "registro...",
            "Iniciar",
            "Relatório de Fusão",
            "Relatório",
            "Licença do Software",
            "Introduza abaixo o número de licença de 20-caracteres em grupos de 5 caracteres:",
            "Se você não tem o número de licença, por favor contate AlreTix e forneça o número de série.: ", 
            "Sobre",      
            "Direitos Autorais",	//73
            "Relatório de Fusão",
            "Abrir/Fechar:",
            "Trabalho",
            "Fusão",
            "Por",
            "em",
            "para",
            "Data/Hora: ",
            "Fusão Nº.: ",
            "Trabalho Nº.: ",
            "Operador: ",				//84
            "Maq. ID: ",
            "Modelo: ",
            "Área do Pistão: ",
            "Tubo: ",
            "Página",				
            "Notas",
            "Pressões",
            " e Tempos",
            "PIF",    
            "Recomendado",				//94
            "Computador: ",
            "Software: ",
            "Firmware: ",
            "Calibração: ",
            "Gráfico Inicial",
            "Faixa de Busca",
            "Gráfico de Retirada do Aquecedor (localização aproximada)",
            "Resumo Gráfico",
            "Pontos de registro",
            "Minutos",    				//104
            "Segundos",
            "Abrir...",
            "Fim", 
            "Adicionar Anotações",
            "Uma vez adicionadas, as anotaciones no podran ser modificadas o eliminadas.",
            "Pode adicionar",
            "caracteres",
            "Tem certeza de que deseja descartar notas inseridas?",
            "Por favor Confirmar",
            "e Tempos",				//114
            "Utilizar esta informação para a próxima fusão?",
            "Próxima Fusão",
            "Não",				
            "Conexão",
            "Conexão de Serviço",
            "Conexão T",
            "Conexão de Derivação",
            "Conexão T água",				
            "Principal",
            "Saída",
            "Base",        //125
            "Redonda",	
            "Retangular",
            "Introduza as Forças mostradas na etiqueta",
            "Calcular Pressões",	
            "Base da conexão",
            "Parâmetros",	
            "Forças mostradas na etiqueta",
            "OD",				
            "Diâmetro do furo da base.",	
            "Comprimento da base",
            "Largura da base.",
            "Pol.",
            "Forças",
            "Não Info",
            "Inf. Erro",
            "Calibrar",
            "Erro Comun.",			
            "Tubo Externo",			
            "Tubo Interno",
            "Tipo",            
            "Inválida",
            "Não calibrado",
            "Desconhecido",
            "CRC Erro",
            "Pronto para registro",		//150
            "Calibre a máquina com os parámetros calculados.",
            "Use o teclado ou as frechas arriba/abajo para registrar a temperatura do aquecedor.",			
            "Indicador Externo",		
            "Analisar",		
            "Para mover um ponto de dados de cada vez, clique para selecionar a barra deslizante, em seguida, use as setas do teclado.",
            "imprimir",
            "em",
            "delta",
            "impressão em lote",
            "Pressão Interfacial",
            "Versão dados incorretos",	//161              
            "Cordão Inicial",		//162
            "Aquecimento", 		//163
            "Cordão Mínimo",		//164
            "Resfriamento",		//165
            "Cordão Inicial", //166
            "Arraste", //167
            ""
        };    

    }
}
